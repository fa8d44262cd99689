/*
 * Describes one menu entry: its names, the controller, action and HTTP method it targets, an
 * image, an optional parent id, a sort sequence, and visibility flags for menus and the privilege
 * page.
 */
using System;

namespace SharedKernel.Global.Entities
{
    public class SystemMenu
    {
        public int SystemMenuCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<int> ParentID { get; set; }
        public string ControllerName { get; set; }
        public string ActionName { get; set; }
        public string ImageURL { get; set; }
        public string HTTPMethod { get; set; }
        public Nullable<int> Sequence { get; set; }
        public bool IsVisible { get; set; }
        public bool ShowInPrivilegePage { get; set; }
    }
}
