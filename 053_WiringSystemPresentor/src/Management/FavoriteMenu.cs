/*
 * Keeps a user's favorite menu names and the ribbon names and captions for a favorites page.
 * FavoriteMenu uses its Menus dictionary as a set: keys are menu names, and every value added here
 * is empty. The list methods loop over the single-name methods, which skip duplicates on add and
 * absent names on remove, so repeated calls do not throw.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using System.Collections.Generic;
using MongoRepository;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Management
{
    public class FavoriteMenu : IEntity
    {
        public string Id { get; set; }
        public Dictionary<string, string> Menus { get; set; }

        public FavoriteMenu()
        {
            Id = string.Empty;
            Menus = new Dictionary<string, string>();
        }

        /// <summary>
        /// Stops at the first missing name, and an empty list gives true. For example, with Menus
        /// holding A and the list [A, B], the check fails at B and returns false.
        /// </summary>
        public bool ExistFavoriteMenus(List<string> menuNames)
        {
            foreach (string menu in menuNames)
            {
                if (!ExistFavoriteMenu(menu))
                    return false;
            }

            return true;
        }

        public bool ExistFavoriteMenu(string menuName)
        {
            // A null name makes ContainsKey throw ArgumentNullException.
            if (Menus.ContainsKey(menuName))
                return true;
            else
                return false;
        }

        public void AddFavoriteMenus(List<string> menuNames)
        {
            foreach (string menu in menuNames)
            {
                AddFavoriteMenu(menu);
            }
        }

        public void AddFavoriteMenu(string menuName)
        {
            if (!Menus.ContainsKey(menuName))
                Menus.Add(menuName, string.Empty);
        }

        public void RmvFavoriteMenus(List<string> menuNames)
        {
            foreach (string menu in menuNames)
            {
                RmvFavoriteMenu(menu);
            }
        }

        public void RmvFavoriteMenu(string menuName)
        {
            if (Menus.ContainsKey(menuName))
                Menus.Remove(menuName);
        }
    }

    public class FavoriteMenuNames
    {
        public FavoriteMenuNames() { }

        /// <summary>
        /// The Name fields pair with the Text fields in order, for example FavoriteRibbonPage with
        /// Favorite; they are public static and not readonly, so any code can change them.
        /// </summary>
        public static string FavoritePageName = "FavoriteRibbonPage";
        public static string LargeGroupName = "RibbonPageLargeGroup";
        public static string SmallGroupName = "RibbonPageSmallGroup";
        public static string OtherGroupName = "RibbonPageOtherGroup";

        public static string FavoritePageText = "Favorite";
        public static string LargeGroupText = "Large Menu";
        public static string SmallGroupText = "Small Menu";
        public static string OtherGroupText = "Others";
        
    }
}
