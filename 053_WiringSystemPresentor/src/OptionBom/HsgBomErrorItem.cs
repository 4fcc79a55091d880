/*
 * Holds one error record as six text fields (type, connector, cavity, figure, database ID and
 * description), filled through either constructor or the public setters.
 */
using System;

namespace WiringSystem.Presentor.OptionBom
{
    public class HsgBomErrorItem
    {
        public string Type { get; set; }
        public string ConnectorName { get; set; }
        public string CavityName { get; set; }
        public string FigureID { get; set; }
        public string DatabaseID { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Stores each argument in its property as given, so a null argument stays null, unlike
        /// with the parameterless constructor.
        /// </summary>
        public HsgBomErrorItem(string type, string connectorName, string cavityName, string figureId, string databaseId, string description)
        {
            this.Type = type;
            this.ConnectorName = connectorName;
            this.CavityName = cavityName;
            this.FigureID = figureId;
            this.DatabaseID = databaseId;
            this.Description = description;
        }
        /// <summary>
        /// Sets every property to an empty string, so a default item holds no null text.
        /// </summary>
        public HsgBomErrorItem()
        {
            this.Type = "";
            this.ConnectorName = "";
            this.CavityName = "";
            this.FigureID = "";
            this.DatabaseID = "";
            this.Description = "";
        }
    }
}
