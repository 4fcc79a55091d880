/*
 * Turns a CSV file, which may contain comment lines, into a dictionary of LocMenu entries keyed by
 * each row's first field. Each row fills one menu column by column: columns 0 to 2 become id,
 * caption and content, and columns 3 to 5 become the supertip's title, content and footer. The
 * menu goes into the dictionary as soon as its key is read and is filled afterwards through that
 * same reference.
 */
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using CsvHelper;

namespace Localization
{
    internal class CsvLocFileLoader
    {
        public Dictionary<string, LocMenu> Load(string path)
        {
            Dictionary<string, LocMenu> menus = new Dictionary<string, LocMenu>();

            using (StreamReader reader = new StreamReader(path, System.Text.Encoding.Default))
            {
                CsvReader csv = new CsvReader(reader);
                
                csv.Configuration.Encoding = reader.CurrentEncoding;
                csv.Configuration.AllowComments = true;
                

                while (csv.Read())
                {
                    LocMenu menu = new LocMenu();
                    
                    // Reading stops at the first empty field. A row with an empty caption
                    // therefore gets no content or supertip, and a row with no supertip title
                    // never reads columns 4 and 5.
                    for (int i = 0; i < 6; i++)
                    {
                        string value = csv.GetField(i);
                        if (string.IsNullOrEmpty(value))
                            break;

                        // A literal backslash-n in the file becomes a real line break, in the key
                        // as well as in the texts.
                        value = value.Replace("\\n", Environment.NewLine);
                        if (string.IsNullOrEmpty(value) && i == 0)                            
                            break;                            
                        // On a duplicate key the first row wins; later rows with that key are
                        // built but dropped.
                        if (!menus.ContainsKey(value) && i == 0)
                            menus.Add(value, menu);

                        // Columns 0 to 2 are read before the supertip exists, so they still reach
                        // the first switch. Once the title creates it, the later columns take the
                        // else branch.
                        if (!string.IsNullOrEmpty(value) && i == 3)
                        {
                            menu.Supertip = new LocSuperTooltip();
                            menu.Supertip.Title = value;
                        }

                        if (menu.Supertip == null)
                        {
                            switch (i)
                            {
                                case 0:
                                    menu.Id = value;
                                    break;
                                case 1:
                                    menu.Caption = value;
                                    break;
                                case 2:
                                    menu.Content = value;
                                    break;                                    
                            }
                        }
                        else
                        {
                            switch (i)
                            {
                                case 4:
                                    menu.Supertip.Content = value;
                                    break;
                                case 5:
                                    menu.Supertip.Footer = value;
                                    break;
                            }
                        }
                    }
                }
            }
            return menus;
        }

    }
}
