/*
 * Holds three settable string properties, source, arrow and target, without logic.
 */
using KCommon;


namespace TranslitRenamer.V2
{
     public class DGData
    {
        public string DGSource { set; get; }
        public string DGArrow { set; get; }
        public string DGTarget { set; get; }
    }
}
