/*
 * Keeps named templates, each a list of index and hours pairs, in memory and mirrors them to an
 * INI file through IniFile. The constructor reads sections Template1 to Template100, and every add
 * or delete rewrites all template sections from the in-memory list. Names act as keys: adding a
 * name first removes every template with that name. Each item is stored as "index|hours" under
 * keys Item1 to Item30 of its template's section.
 */
using DiscScanner;
using System;
using System.Collections.Generic;

namespace Employment
{
    class DataEntryTemplate
    {
        public class InfoTemplateItem
        {
            public int index;
            public double hours;
            public InfoTemplateItem(int index, double hours)
            {
                this.index = index;
                this.hours = hours;
            }
        }
        public class InfoTemplate
        {
            public string name = "";
            public List<InfoTemplateItem> items;
            public InfoTemplate(string name)
            {
                this.name = name;
                // Initial capacity only; the limit of 30 items is applied only when reading and
                // writing the INI file.
                items = new List<InfoTemplateItem>(MAXNUMTEMPLATEITEM);
            }
        }

        public List<InfoTemplate> templates;
        /// <summary>
        /// Not enforced on the in-memory list: templates past 100 or items past 30 stay in memory
        /// but are not written on save.
        /// </summary>
        static int MAXNUMTEMPLATE = 100;
        static int MAXNUMTEMPLATEITEM = 30;

        IniFile ini;
        public DataEntryTemplate(string inifile)
        {
            ini = new IniFile(inifile);
            templates = new List<InfoTemplate>(MAXNUMTEMPLATE);
            LOADTEMPLATES();
        }
        /// <summary>
        /// Replaces any template with the same name and appends the new one, so it is renumbered
        /// last on save; DelTemplate also saves, so the file is written twice.
        /// </summary>
        public void AddTemplate(string name, List<InfoTemplateItem> items)
        {
            DelTemplate(name);
            InfoTemplate info = new InfoTemplate(name);
            // Copies the list, so later changes to the caller's list don't reach the template; the
            // item objects themselves are shared.
            info.items = new List<InfoTemplateItem>(items);
            templates.Add(info);
            SAVETEMPLATES();
        }
        public void DelTemplate(string name)
        {
            // Walks backwards so RemoveAt does not shift an unvisited element into the current
            // index; every template with the name is removed.
            for (int i = templates.Count - 1; i >= 0; i--)
            {
                InfoTemplate info = templates[i];
                if (info.name == name)
                {
                    templates.RemoveAt(i);
                }
            }
            SAVETEMPLATES();
        }
        public List<string> GetTemplateNames()
        {
            List<string> names = new List<string>();
            foreach (InfoTemplate info in templates)
            {
                names.Add(info.name);
            }
            return names;
        }
        /// <summary>
        /// Returns a copy of the first matching template's items; an unknown name gives an empty
        /// list, never null.
        /// </summary>
        public List<InfoTemplateItem> GetTemplateItems(string name)
        {
            foreach(InfoTemplate info in templates)
            {
                if (info.name == name)
                    return new List<InfoTemplateItem>(info.items);
            }
            return new List<InfoTemplateItem>();
        }

        private void SAVETEMPLATES()
        {
            // Clearing all 100 sections first removes leftovers when the list shrinks. The
            // remaining templates are renumbered from Template1; as loading, writing stops at 100
            // templates of 30 items.
            DELETETEMPLATES();
            for (int i = 0; i < templates.Count && i < MAXNUMTEMPLATE; i++)
            {
                string section = "Template" + (i + 1);
                InfoTemplate info = templates[i];
                string name = info.name;
                List<InfoTemplateItem> items = info.items;
                ini.SetValue(section, "name", name);
                for (int j = 0; j < items.Count && j < MAXNUMTEMPLATEITEM; j++)
                {
                    string key = "Item" + (j + 1);
                    InfoTemplateItem item = items[j];
                    int index = item.index;
                    double hours = item.hours;
                    // E.g. index 3 and hours 7.5 give "3|7.5"; ToString here and Parse on load
                    // both use the current culture.
                    string value = index.ToString() + "|" + hours.ToString();
                    ini.SetValue(section, key, value);
                }
            }
        }
        private void DELETETEMPLATES()
        {
            for (int i = 1; i <= MAXNUMTEMPLATE; i++)
            {
                string section = "Template" + i;
                ini.RemoveSection(section);
            }
        }
        private void LOADTEMPLATES()
        {
            for (int i = 1; i <= MAXNUMTEMPLATE; i++)
            {
                string section = "Template" + i;
                string name = ini.GetValue(section, "name", "");
                // A section with no name is skipped without stopping the loop, so an empty
                // Template2 does not hide Template3.
                if (name != "")
                {
                    //テンプレートの追加
                    InfoTemplate info = new InfoTemplate(name);
                    templates.Add(info);
                    //テンプレートの各アイテムを追加
                    for (int j = 1; j <= MAXNUMTEMPLATEITEM; j++)
                    {
                        string key = "Item" + j;
                        string value = ini.GetValue(section, key, "");
                        // Missing items are skipped; a malformed value throws inside the try and
                        // is dropped, e.g. "3" has no values[1].
                        if (value == "") continue;
                        string[] values = value.Split('|');
                        try
                        {
                            int index = int.Parse(values[0]);
                            double hours = double.Parse(values[1]);
                            info.items.Add(new InfoTemplateItem(index,hours));
                        }
                        catch { }
                    }
                }
            }
        }
    }
}
