/*
 * A drawable polygon: a visibility flag and an ordered vertex list, created hidden with an empty
 * list.
 */
using System.Collections.Generic;
namespace Migration.XMLPackage.SchemDesign
{
    public class xmlpolygon //纯粹的绘制图形
    {
        public bool visibility { get; set; }
        //顶点集合
        public List<xmlPoint> list_Point { get; set; }

        public xmlpolygon()
        {
            this.visibility = false;
            this.list_Point = new List<xmlPoint>();
        }


    }

}
