/*
 * Runs xUnit checks against WebTest: how it numbers new file paths in a download folder named for
 * today's date, how it empties that folder, and how its page object finds the download link and
 * span in a local page. The constructor deletes that dated folder before each test, because xUnit
 * builds a new instance per test, so numbering starts from an empty folder. The tests share that
 * folder on disk and the process-wide Console output.
 */
using System;
using System.IO;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using SavePathVB;
using Xunit;

public class WebTestTests
{
    /// <summary>
    /// Read once per run, so a run that crosses midnight builds paths under the previous day's
    /// folder.
    /// </summary>
    private static readonly string Today = DateTime.Now.ToString("yyyyMMdd");
    private static readonly string Folder = @"C:\workingStation\download\" + Today;

    public WebTestTests()
    {
        if (Directory.Exists(Folder))
            Directory.Delete(Folder, true);
    }

    private static string CreateFilePath()
    {
        var test = new WebTest();
        test.CraeteFilePath();
        return (string)test.GetExtractedValue("DownloadFilePath");
    }

    [Fact]
    public void CraeteFilePathTakesOneMoreThanTheHighestNumber()
    {
        string prefix = Folder + @"\New_File_all_all_" + Today + "_";
        var log = new StringWriter();
        // Console is redirected because the stub Log writes to Console, which lets the logged path
        // be checked.
        Console.SetOut(log);
        Assert.Equal(prefix + "001.pdf", CreateFilePath());
        Assert.Contains(prefix + "001.pdf", log.ToString());

        // With 003 and 007 on disk the highest number is 7, so the next path ends in 008 and the
        // gap from 004 to 006 is not filled.
        File.WriteAllText(Path.Combine(Folder, "New_File_all_all_" + Today + "_003.pdf"), "");
        File.WriteAllText(Path.Combine(Folder, "New_File_all_all_" + Today + "_007.pdf"), "");
        Assert.Equal(prefix + "008.pdf", CreateFilePath());
    }

    [Fact]
    public void ClearFolderDeletesTheFilesAndKeepsTheFolder()
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllText(Path.Combine(Folder, "a.pdf"), "");
        File.WriteAllText(Path.Combine(Folder, "b.txt"), "");

        new WebTest().ClearFolder();

        Assert.True(Directory.Exists(Folder));
        Assert.Empty(Directory.GetFiles(Folder));
    }

    [Fact]
    public void PageObjectFindsTheDownloadLinkAndSpan()
    {
        string page = Path.GetTempFileName();
        File.WriteAllText(page, "<html><body>"
            + "<a id=\"other\" href=\"/other\"><span>Download demo data</span></a>"
            + "<a id=\"download-demo-files\" href=\"/files.zip\"><span>Download demo code</span></a>"
            + "</body></html>");
        var manager = new Manager();
        manager.LaunchNewBrowser();
        manager.ActiveBrowser.NavigateTo(page);

        var editor = new WebTest().Pages.TelerikWebUIEditor;
        HtmlAnchor link = editor.DownloadDemoFilesLink;
        Assert.Equal("/files.zip", (string)link.Element.Attribute("href"));
        Assert.Equal("Download demo code", editor.DownloadDemoSpan.Element.Value);
        // A second lookup builds a new wrapper object, so Same compares the wrapped XElement,
        // which is the first match in document order.
        Assert.Same(link.Element, manager.ActiveBrowser.Find.ByExpression<HtmlAnchor>(editor.Expressions.DownloadDemoFilesLink).Element);
        File.Delete(page);
    }
}
