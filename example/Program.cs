// Does the host's part: opens the page named by the first argument in the browser, runs each
// further argument as the coded step of that name, then prints what the steps and page objects found.
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Design;
using SavePathVB;

var manager = new Manager();
manager.LaunchNewBrowser();
manager.ActiveBrowser.NavigateTo(args[0]);

var test = new WebTest();
foreach (string step in args.Skip(1))
    typeof(WebTest).GetMethods().Single(m => m.Name == step && m.IsDefined(typeof(CodedStepAttribute))).Invoke(test, null);

object path = test.GetExtractedValue("DownloadFilePath");
if (path != null)
    Console.WriteLine("DownloadFilePath: " + path);

var page = test.Pages.TelerikWebUIEditor;
Print("DownloadDemoFilesLink", page.DownloadDemoFilesLink);
Print("DownloadDemoSpan", page.DownloadDemoSpan);

static void Print(string name, HtmlControl found)
{
    if (found == null)
        Console.WriteLine(name + ": nothing found");
    else
        Console.WriteLine(name + ": \"" + found.Element.Value + "\"" + (found.Element.Attribute("href") is XAttribute href ? " href=" + href.Value : ""));
}
