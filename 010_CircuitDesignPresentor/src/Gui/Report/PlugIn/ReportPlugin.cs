/*
 * Loads report plugins from a Plugins folder next to the application and runs one of them, chosen
 * by name, on the report document given at construction. LoadPlugins works out the folder from the
 * startup path, registers each loaded plugin under its Name, then calls Run on the requested
 * plugin with the app and the document.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Report.PlugIn
{
    /// <summary>
    /// Plugin系統
    /// </summary>
    public class ReportPlugin
    {
        /// <summary>
        /// Plugin集合
        /// </summary>
        private Dictionary<string, IPlugIn> _plugins;

        /// <summary>
        /// Inputs for the Adaptor of Plugin
        /// </summary>
        private ReportDocument _doc;

        /// <summary>
        /// 建构子
        /// </summary>
        public ReportPlugin(ReportDocument doc)
        {
            _plugins = new Dictionary<string, IPlugIn>();
            _doc = doc;
        }

        public void LoadPlugins(IApp app, string name)
        {
            string startPath = Application.StartupPath;
            // Removing \bin\Debug from the startup path makes a build run from that folder look
            // for Plugins two levels up.
            startPath = startPath.Replace("\\bin\\Debug", "");
            string directory = Path.Combine(startPath, "Plugins");

            ICollection<IPlugIn> items = GenericPluginLoader<IPlugIn>.LoadPlugins(directory);
            if (items == null)
            {
                app.AppendOutputTxt(MenuStrings.ReportPluginNotFound);
                return;
            }

            foreach (var p in items)
            {
                // The first plugin loaded under a name is kept, and any later one with the same
                // name is ignored.
                if (!_plugins.ContainsKey(p.Name)) _plugins.Add(p.Name, p);
            }

            // The name must match a loaded plugin; otherwise the indexer throws
            // KeyNotFoundException.
            IPlugIn plugin = _plugins[name];
            plugin.Run(app, _doc);
        }
    }
}
