// Stand-in for the author's KCommon library: the error-message members that TranslitRenamer calls.
using System;
using System.Windows;

namespace KCommon
{
    public static class ErrMess
    {
        // Показывает переданные строки в окне сообщения, каждую с новой строки
        public static void PutErr(params string[] texts)
        {
            MessageBox.Show(string.Join(Environment.NewLine, texts));
        }

        // Окно с кнопками Да/Нет; true, если выбрано Да
        public static bool YesNo(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        // Текст ошибки: er, за ним части по порядку (класс, метод, сообщение)
        public static string GetErrMess(string er, string[] parts)
        {
            return er + string.Concat(parts);
        }
    }
}
