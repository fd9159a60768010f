/*
 * Runs Renamer and TraverseTree against a folder path that does not exist, and against a null or
 * empty file list, and checks the message of each Exception they throw. Most checks compare only
 * the end of the message, so any prefix the jobs add to it is allowed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TranslitRenamer.V2;
using Xunit;

// Error paths of the rename jobs: each throws before a Translator (and with it WPF) is needed.
public class ErrorPathTests
{
    /// <summary>
    /// A fresh GUID in the name keeps this temp path from matching anything already on disk.
    /// </summary>
    static readonly string Missing = Path.Combine(Path.GetTempPath(), "net_takoy_" + Guid.NewGuid().ToString("N"));

    [Fact]
    public void Renamer_MissingFileOrFolder_AndPathWithoutParent()
    {
        Renamer rn = new Renamer();
        string file = "Файл " + Missing + " не существует";
        Assert.EndsWith(file, Assert.Throws<Exception>(() => rn.RenameFile(Missing, true)).Message);
        Assert.EndsWith(file, Assert.Throws<Exception>(() => rn.PreRenameFile(Missing, true)).Message);
        string folder = "Папка " + Missing + " не существует";
        Assert.EndsWith(folder, Assert.Throws<Exception>(() => rn.RenameFolder(Missing, true)).Message);
        Assert.EndsWith(folder, Assert.Throws<Exception>(() => rn.PreRenameFolder(Missing, true)).Message);
        // "." exists, and with no backslash there is no parent part to keep
        Assert.EndsWith("Путь . указан неверно", Assert.Throws<Exception>(() => rn.RenameFolder(".", true)).Message);
    }

    [Fact]
    public void TraverseTree_MissingRoot()
    {
        TraverseTree tt = new TraverseTree();
        string mes = "Папка " + Missing + " не найдена";
        Assert.Equal(mes, Assert.Throws<Exception>(() => tt.TraversingTree(Missing, true, true)).Message);
        // Besides throwing, TraversingTree leaves exactly one line in DiagList, with a fixed
        // prefix and the same message at its end.
        string line = Assert.Single(tt.DiagList);
        Assert.StartsWith(" ERROR!  TraverseTree public void TraversingTree(", line);
        Assert.EndsWith(mes, line);
        // A missing folder passed to PrepareToRename gives a different message, and here the whole
        // text must match.
        Assert.Equal("Необходимо указать имя папки",
            Assert.Throws<Exception>(() => new TraverseTree().PrepareToRename(Missing, true, true)).Message);
    }

    [Fact]
    public void TraverseTree_NullOrEmptyFileList()
    {
        const string empty = "Списка файлов не существует или он пуст";
        // A null list and an empty list, passed to two different entry points, must both give the
        // same message.
        Assert.EndsWith(empty, Assert.Throws<Exception>(() => new TraverseTree().PrepareToRename((List<string>)null)).Message);
        Assert.EndsWith(empty, Assert.Throws<Exception>(() => new TraverseTree().RenameFiles(new List<string>())).Message);
    }
}
