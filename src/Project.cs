/*
 * Builds a dated, numbered download file path for a web test and gives the test page objects for
 * the editor demo page. The coded step CraeteFilePath makes sure a folder named folderPath plus
 * today's yyyyMMdd exists, finds the highest three-digit number just before the extension among
 * its files, adds one, and stores the full path under "DownloadFilePath" for later steps.
 * ClearFolder empties that same dated folder, so running it first makes numbering restart at 001.
 * Pages is created on first use from Manager.Current and returns a page object with find
 * expressions and element getters for a download link and a span.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ArtOfTest.WebAii.Controls;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Controls.HtmlControls.HtmlAsserts;
using ArtOfTest.WebAii.Design;
using ArtOfTest.WebAii.Design.Execution;
using ArtOfTest.WebAii.TestTemplates;

namespace SavePathVB
{
	public class WebTest : BaseWebAiiTest
	{
		#region Variables and Properties

		/// <summary>
		/// Created on the first read of Pages and reused afterwards.
		/// </summary>
		private Pages _pages;
		private string folderPath;
		private string fileType;
		private string fileName;

		public WebTest()
		{
			// The trailing backslash is needed because CreateFolderCurrentDate appends the date
			// directly after this path.
			folderPath = @"C:\workingStation\download\";
			// Suppose it's .pdf
			fileType = ".pdf";
			// Path layout: dated folder, backslash, this prefix, yyyyMMdd, underscore, three-digit
			// number, fileType.
			fileName = "New_File_all_all_";
		}

		public Pages Pages
		{
			get
			{
				if (_pages == null)
					_pages = new Pages(Manager.Current);
				return _pages;
			}
		}

		[CodedStep(@"New Coded Step")]public void CraeteFilePath()
		{
            string folderName;
            int orderNum;
            string fileYYYYMMDD;
            System.Text.StringBuilder FilePath;

			folderName = CreateFolderCurrentDate();
			orderNum = GetLastorderNum();
			fileYYYYMMDD = DateTime.Now.ToString("yyyyMMdd");

			// If the highest number found is 7, this gives 8, written as "008". An empty folder
			// gives 0, so the first file gets "001".
			orderNum++;

			// initial FilePath
			FilePath = new System.Text.StringBuilder();
			FilePath.Append(folderName);
			FilePath.Append("\\");
			FilePath.Append(fileName);
			FilePath.Append(fileYYYYMMDD);
			FilePath.Append("_");
			// Padding to three digits matches the three-character slice that GetLastorderNum reads
			// back.
			FilePath.Append(orderNum.ToString("000"));
			FilePath.Append(fileType);

			Log.WriteLine(FilePath.ToString());
			// Later steps read the path back by this key.
			SetExtractedValue("DownloadFilePath", FilePath.ToString());
		}

		/// <summary>
		/// CreateFolderCurrentDate() returns Folder path+currentDate
		/// If there is no folder exist,create one in Folder path+currentDate
		/// </summary>
		/// <returns>Folder path</returns>
		private string CreateFolderCurrentDate()
		{
			string folderName;
			DateTime currentDateTime = DateTime.Now;
			string currentDate = currentDateTime.ToString("yyyyMMdd");
			System.Text.StringBuilder _folderName = new System.Text.StringBuilder();
			_folderName.Append(folderPath);
			_folderName.Append(currentDate);
			folderName = _folderName.ToString();
			if (!System.IO.Directory.Exists(folderName))
				System.IO.Directory.CreateDirectory(folderName);
			return folderName;
		}

		/// <summary>
		/// Get the last file order number of all files with current date in current file path, 0 if there is none
		/// </summary>
		/// <returns>int</returns>
		private int GetLastorderNum()
		{
			string location;
			
			List<string> files;
			int maxNum;
			int lengthtype;

			// Uses the same dated folder as CraeteFilePath and creates it if it is missing.
			location = CreateFolderCurrentDate();
			files = Directory.GetFiles(location).ToList();
			maxNum = int.MinValue;
			if (files.Count == 0) {
				maxNum = 0;
			} else {
				lengthtype = fileType.Length;
				foreach (string filename in files) {
					// With ".pdf" (length 4), "..._012.pdf" is read from 7 characters before the
					// end, taking "012", which parses to 12. GetFiles returns full paths, but only
					// the end of each path is read.
					int num = int.Parse(filename.Substring(filename.Length - (lengthtype + 3), 3));
					if (num > maxNum)
						maxNum = num;
				}
			}
			return maxNum;
		}

		/// <summary>
		/// Remove all files in current file path
		/// </summary>
		[CodedStep(@"New Coded Step")]
		public void ClearFolder()
		{
            string[] result = System.IO.Directory.GetFiles(CreateFolderCurrentDate());
			foreach (string path in result)
			{
				try
				{
					// A failed delete is ignored, so the remaining files are still tried.
					System.IO.File.Delete(path);
				}
				catch (Exception)
				{
				}
			}
        }
        #endregion
    }
}

public class Pages
{
    private Manager _manager;

    public Pages(Manager manager)
    {
        _manager = manager;
    }
    public TelerikWebUIEditorPage TelerikWebUIEditor
    {
        get
        {
            // Each access builds a new page object bound to the active browser's Find.
            return new TelerikWebUIEditorPage("https://demos.telerik.com/aspnet-ajax/editor/examples/signaturedialog/defaultcs.aspx", _manager.ActiveBrowser.Find);
        }
    }

    //===========================================================================================
    public class TelerikWebUIEditorPage : HtmlPage
    {
        public TelerikWebUIEditorPage(string url, Find find) : base(url, find) { }
        public ExpressionDefinitions Expressions
        {
            get
            {
                // Each access returns a fresh set of expressions.
                return new ExpressionDefinitions();
            }
        }
        public class ExpressionDefinitions
        {
            public HtmlFindExpression DownloadDemoFilesLink;
            public HtmlFindExpression DownloadDemoSpan;

            public ExpressionDefinitions()
            {
                DownloadDemoFilesLink = new HtmlFindExpression("id=download-demo-files", "tagname=a");
                DownloadDemoSpan = new HtmlFindExpression("TextContent=^Download demo c", "tagname=span");
            }
        }
        public HtmlAnchor DownloadDemoFilesLink
        {
            get
            {
                // Looks up the element with the same attribute pairs as the matching expression in
                // ExpressionDefinitions.
                return Get<HtmlAnchor>("id=download-demo-files", "tagname=a");
            }
        }
        public HtmlSpan DownloadDemoSpan
        {
            get
            {
                return Get<HtmlSpan>("TextContent=^Download demo c", "tagname=span");
            }
        }
    }
}

public class Applications
{
    private Manager _manager;

    public Applications(Manager manager)
    {
        _manager = manager;
    }
}

public class DesktopApplications
{
    private Manager _manager;

    public DesktopApplications(Manager manager)
    {
        _manager = manager;
    }
}
