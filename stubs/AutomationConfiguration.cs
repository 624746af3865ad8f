// Stand-in for Automation.Configuration (stored control settings), which can't be had here: only the members
// the forms call. Elements are kept in an XML file in the program's folder.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Automation.Configuration
{
    public class ControlElement
    {
        public string Name { get; set; }
        public string FormName { get; set; }
        public string Enabled { get; set; }
        public string ElementValue { get; set; }
    }

    public static class ConfigManager
    {
        public static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ControlElements.xml"); }
        }

        // The stored element of that form and name, or null when there is none.
        public static ControlElement LoadControlElement(string name, string formName)
        {
            XElement stored = Find(Load(), name, formName);
            if (stored == null) return null;
            return new ControlElement
            {
                Name = name,
                FormName = formName,
                Enabled = (string)stored.Attribute("Enabled"),
                ElementValue = (string)stored.Attribute("ElementValue")
            };
        }

        // Stores the element, replacing the one of the same form and name.
        public static void SaveControlElement(ControlElement element)
        {
            XDocument document = Load();
            Find(document, element.Name, element.FormName)?.Remove();
            document.Root.Add(new XElement("ControlElement",
                new XAttribute("FormName", element.FormName ?? ""),
                new XAttribute("Name", element.Name ?? ""),
                element.Enabled == null ? null : new XAttribute("Enabled", element.Enabled),
                element.ElementValue == null ? null : new XAttribute("ElementValue", element.ElementValue)));
            document.Save(FilePath);
        }

        private static XDocument Load()
        {
            return File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("ControlElements"));
        }

        private static XElement Find(XDocument document, string name, string formName)
        {
            return document.Root.Elements("ControlElement").FirstOrDefault(e =>
                (string)e.Attribute("Name") == (name ?? "") && (string)e.Attribute("FormName") == (formName ?? ""));
        }
    }
}
