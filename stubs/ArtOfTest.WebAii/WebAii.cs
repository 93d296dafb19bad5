// A plain stand-in for the ArtOfTest.WebAii test-automation framework, which no registry serves:
// only the members that src/Project.cs calls. Its browser loads a local XHTML page with
// System.Xml.Linq and finds elements in it; nothing is rendered and nothing goes over the network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;

namespace ArtOfTest.WebAii.Core
{
    public class Manager
    {
        public Manager()
        {
            Current = this;
        }

        public static Manager Current { get; private set; }

        public Browser ActiveBrowser { get; private set; }

        public void LaunchNewBrowser()
        {
            // No browser process is started here, unlike the framework, which opens a real browser
            // window; this stub only creates an object that later holds a parsed page.
            ActiveBrowser = new Browser();
        }
    }

    public class Browser
    {
        internal XDocument Page;

        public Browser()
        {
            Find = new Find(this);
        }

        public Find Find { get; }

        public void NavigateTo(string url)
        {
            // The page is parsed as XML from a local path or URL, so HTML that is not well-formed
            // XHTML makes XDocument.Load throw; the framework's browser loads and renders ordinary
            // HTML instead.
            Page = XDocument.Load(url.StartsWith("file:") ? new Uri(url).LocalPath : url);
        }
    }

    public class Find
    {
        private readonly Browser _browser;

        internal Find(Browser browser)
        {
            _browser = browser;
        }

        public T ByExpression<T>(HtmlFindExpression expression) where T : HtmlControl, new()
        {
            XElement element = _browser.Page.Descendants().FirstOrDefault(expression.Matches);
            return element == null ? null : new T { Element = element };
        }
    }

    public class HtmlFindExpression
    {
        private readonly string[] _clauses;

        public HtmlFindExpression(params string[] clauses)
        {
            _clauses = clauses;
        }

        // A clause is name=value; a value that starts with ^ matches as a prefix.
        internal bool Matches(XElement element)
        {
            return _clauses.All(clause =>
            {
                string name = clause.Substring(0, clause.IndexOf('='));
                string value = clause.Substring(name.Length + 1);
                string actual = name == "tagname" ? element.Name.LocalName
                    : name == "TextContent" ? element.Value
                    : (string)element.Attribute(name);
                return value.StartsWith("^") ? actual != null && actual.StartsWith(value.Substring(1)) : actual == value;
            });
        }
    }

    public class Log
    {
        public void WriteLine(string line)
        {
            Console.WriteLine(line);
        }
    }
}

namespace ArtOfTest.WebAii.Controls.HtmlControls
{
    public class HtmlControl
    {
        public XElement Element { get; internal set; }
    }

    public class HtmlAnchor : HtmlControl { }

    public class HtmlSpan : HtmlControl { }

    public class HtmlPage
    {
        private readonly Find _find;

        public HtmlPage(string url, Find find)
        {
            _find = find;
        }

        public T Get<T>(params string[] clauses) where T : HtmlControl, new()
        {
            return _find.ByExpression<T>(new HtmlFindExpression(clauses));
        }
    }
}

namespace ArtOfTest.WebAii.Design
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CodedStepAttribute : Attribute
    {
        public CodedStepAttribute(string description) { }
    }
}

namespace ArtOfTest.WebAii.TestTemplates
{
    public class BaseWebAiiTest
    {
        private readonly Dictionary<string, object> _extractedValues = new Dictionary<string, object>();

        public Log Log { get; } = new Log();

        public void SetExtractedValue(string key, object value)
        {
            _extractedValues[key] = value;
        }

        public object GetExtractedValue(string key)
        {
            return _extractedValues.TryGetValue(key, out object value) ? value : null;
        }
    }
}

namespace ArtOfTest.WebAii.Controls { internal class Empty { } }
namespace ArtOfTest.WebAii.Controls.HtmlControls.HtmlAsserts { internal class Empty { } }
namespace ArtOfTest.WebAii.Design.Execution { internal class Empty { } }
