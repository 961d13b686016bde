/*
 * Extender provider that gives menu items a MenuImage index and draws them owner-drawn.
 * RegisterItem stores the index text for each item in a hashtable; on an item's first registration
 * it also switches on OwnerDraw and hooks the measure and draw events. Each of those events builds
 * a fresh MenuItemRenderer from the item, the event's Graphics and the shared ImageList.
 * GetImageListIndex turns the stored text into a valid list index or -1. Items sitting directly
 * under a MainMenu are not extended.
 */
using App.Components;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Components
{
    /// <summary>
    /// 为派生于 MenuItem 的类型添加 MenuImage 属性
    /// </summary>
    [ProvideProperty("MenuImage", typeof(Component))]
    [DefaultProperty("ImageList")]
    public partial class ImageMenuExtender : Component, IExtenderProvider
    {
        /// <summary>
        /// Read from the system small-icon size once, when the extender is created.
        /// </summary>
        private int iconWidth = SystemInformation.SmallIconSize.Width;  // 菜单项图标宽度
        private int iconHeight = SystemInformation.SmallIconSize.Height; // 菜单项图标高度
        private const int imageTextSpacing = 25;                 // 菜单项图标与文字间距
        private const int textLeftMargin = 10;                  // 文字左间距
        private const int textRightMargin = 25;                 // 文字右间距

        /// <summary>
        /// MenuItem 与图像列表中索引值的对应
        /// </summary>
        private System.Collections.Hashtable itemImages = new System.Collections.Hashtable();
        /// <summary>
        /// Shared by the renderers of every item. When it is null, GetImageListIndex returns -1, so
        /// no item gets an image.
        /// </summary>
        private ImageList imageList = null;

        /// <summary>
		///  构造函数
        /// </summary>
        /// <param name="container">容器</param>
        public ImageMenuExtender(IContainer container)
        {
            // Adding the extender to the container ties its lifetime to that container, such as
            // the form's components.
            container.Add(this);
        }

        public ImageMenuExtender()
        {

        }


        /// <summary>
        /// True only for menu items whose parent is not a MainMenu, so a main menu's top-bar items
        /// get no MenuImage property while context-menu and submenu items do.
        /// </summary>
        public bool CanExtend(object component)
        {
            return (component is MenuItem) && !(((MenuItem)component).Parent is MainMenu);
        }

        public System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return this.imageList;
            }
            set
            {
                this.imageList = value;
            }
        }

        /// <summary>
        /// 设置MenuImage属性
        /// </summary>
        /// <param name="component">菜单项</param>
        /// <param name="indexValue">图像列表中的索引值</param>
        public void RegisterItem(Component component, string indexValue)
        {
            //校验索引值
            if (indexValue != null && indexValue.Length > 0)
            {
                // The result is discarded; the call only validates. Non-numeric text, or a number
                // outside 0 to 65535, throws before anything is stored. Null or empty text skips
                // the check and is stored as meaning no image.
                Convert.ToUInt16(indexValue);
            }

            // Registering the same item again only replaces its index. The event handlers are
            // attached once, on the first registration, so they are never doubled.
            if (itemImages.Contains(component))
            {
                itemImages[component] = indexValue;
            }
            else
            {
                itemImages.Add(component, indexValue);

                //设置组件
                MenuItem menuItem = (MenuItem)component;
                menuItem.OwnerDraw = true;
                menuItem.MeasureItem += new MeasureItemEventHandler(this.OnMeasureItem);
                menuItem.DrawItem += new DrawItemEventHandler(this.OnDrawItem);
            }
        }
        /// <summary>
        /// 取得MenuImage属性
        /// </summary>
        /// <param name="component">菜单项</param>
        /// <returns>图像列表中的索引值</returns>
        public string GetItemImageIndex(Component component)
        {
            //如果包含此菜单项属性的定义
            if (itemImages.Contains(component))
            {
                return (String)itemImages[component];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 取得图像索引
        /// </summary>
        /// <param name="sender">菜单项</param>
        /// <returns>图像列表索引值</returns>
        private int GetImageListIndex(object sender)
        {
            string indexValue = this.GetItemImageIndex(sender as Component);
            //如果图像列表为NULL返回-1
            if (imageList != null && indexValue != null && indexValue.Length > 0)
            {
                //将字符串转换成int类型
                int index = Convert.ToInt32(indexValue);

                //如果索引值小于0并且大于列表中的图像总数，也返回-1
                if (index >= 0 && index < imageList.Images.Count)
                {
                    return index;
                }
            }
            return -1;
        }
        /// <summary>
        /// 设置菜单项的大小
        /// </summary>
        /// <param name="sender">菜单项</param>
        /// <param name="e">包含事件数据</param>
        private void OnMeasureItem(object sender, MeasureItemEventArgs e)
        {
            //初始化菜单条
            ImageMenuExtender.MenuItemRenderer renderer = new ImageMenuExtender.MenuItemRenderer((MenuItem)sender, e.Graphics, this.imageList);
            // Both sizes come from a renderer built for this single event, using the Graphics the
            // event supplies.
            e.ItemHeight = renderer.GetItemHeight();
            e.ItemWidth = renderer.GetItemWidth();
        }
        /// <summary>
        /// 设置菜单项的图像
        /// </summary>
        /// <param name="sender">菜单项</param>
        /// <param name="e">包含事件数据</param>
        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;
            //初始化菜单条
            ImageMenuExtender.MenuItemRenderer renderer = new ImageMenuExtender.MenuItemRenderer(menuItem, e.Graphics, this.imageList);
            //菜单项是否被选择
            bool bSelected = ((e.State & DrawItemState.Selected) > 0);
            // The bounds-and-selection Draw runs for every item before the top-level or
            // image-specific Draw below.
            renderer.Draw(e.Bounds, bSelected);
            //如果为顶部菜单
            if (renderer.IsTopLevel() == true)
            {
                renderer.Draw(e.Bounds);
            }
            else
            {
                //菜单图像索引
                int index = this.GetImageListIndex(sender);
                renderer.Draw(e.Bounds, bSelected, index);
            }
        }



        private partial class MenuItemRenderer
        {
            private const int separatorHeight = 8;
            private const int borderWidth = 1;
            private const int imageMargin = 2;
            private const int textMargin = 5;
            private const int shortcutGap = 15;
            private const int arrowWidth = 20;
            private const int minTextWidth = 15;

            private int iconWidth = SystemInformation.SmallIconSize.Width;  // 菜单项图标宽度
            private int iconHeight = SystemInformation.SmallIconSize.Height; // 菜单项图标高度
            /// <summary>
            /// The icon width plus 10; with a 16-pixel small icon this is 26.
            /// </summary>
            private int imageColumnWidth = SystemInformation.SmallIconSize.Width + 10;// 菜单项图标与文字间距

            private MenuItem menuItem = null;
            private Graphics graphics = null;
            private ImageList imageList = null;

            /// <summary>
            /// Holds references for one measure or draw event only, because the extender builds a
            /// new renderer for each event.
            /// </summary>
            public MenuItemRenderer(MenuItem menuItem, Graphics graphics, ImageList imageList)
            {
                this.menuItem = menuItem;
                this.graphics = graphics;
                this.imageList = imageList;
            }
        }
    }
}
