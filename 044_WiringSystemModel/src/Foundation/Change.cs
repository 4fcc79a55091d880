/*
 * Records one change entry as a BaseItem of category 1001, with seven free-form string fields for
 * its description, content and date, and for the designer and approver with their departments.
 */
using System;
using WiringSystem.Model;

namespace WiringSystem.Model.Foundation
{
    public class Change : BaseItem
    {
        private String description;
        private String content;
        private String date;
        private String responsibleDesigner;
        private String designerDepartment;
        private String approverName;
        private String approverDepartment;

        public Change() : base()
        {
            this.Description = "";
            this.Content = "";
            // Date is kept as a plain string with no parsing or format check, so any text is
            // accepted, including empty text.
            this.Date = "";
            this.ResponsibleDesigner = "";
            this.DesignerDepartment = "";
            this.ApproverName = "";
            this.ApproverDepartment = "";
            // This is set after the base constructor runs, so every new Change carries category
            // 1001.
            this.Category = 1001;
        }

            /// <summary>
            /// Like the other properties here, the setter stores the value as given, null included,
            /// replacing the empty default.
            /// </summary>
            public String Description
        {
            get { return description; }
            set { description = value; }
        }

        public String Content
        {
            get { return content; }
            set { content = value; }
        }

        public String Date
        {
            get { return date; }
            set { date = value; }
        }

        public String ResponsibleDesigner
        {
            get { return responsibleDesigner; }
            set { responsibleDesigner = value; }
        }

        public String DesignerDepartment
        {
            get { return designerDepartment; }
            set { designerDepartment = value; }
        }

        public String ApproverName
        {
            get { return approverName; }
            set { approverName = value; }
        }

        public String ApproverDepartment
        {
            get { return approverDepartment; }
            set { approverDepartment = value; }
        }
    }
}
