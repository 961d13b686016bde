using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Components
{
    public partial class ImageMenuExtender
    {
        private partial class MenuItemRenderer
        {
            private bool IsSeparator()
            {
                return this.menuItem.Text == "-";
            }

            private string GetShortcutText()
            {
                if (!this.menuItem.ShowShortcut || this.menuItem.Shortcut == Shortcut.None) return "";
                return System.ComponentModel.TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)this.menuItem.Shortcut);
            }

            public bool IsTopLevel()
            {
                return this.menuItem.Parent is MainMenu;
            }

            public int GetItemHeight()
            {
                if (this.IsSeparator()) return separatorHeight;
                return Math.Max(this.iconHeight + 2 * imageMargin, SystemInformation.MenuFont.Height + 2 * textMargin);
            }

            /// <summary>
            /// A top-level item is as wide as its text; a submenu item adds the image column,
            /// the shortcut and room for a submenu arrow.
            /// </summary>
            public int GetItemWidth()
            {
                int textWidth = Math.Max(minTextWidth, (int)this.graphics.MeasureString(this.menuItem.Text, SystemInformation.MenuFont).Width);
                if (this.IsTopLevel()) return textWidth + 2 * textMargin;
                int shortcutWidth = (int)this.graphics.MeasureString(this.GetShortcutText(), SystemInformation.MenuFont).Width;
                return this.imageColumnWidth + textMargin + textWidth + shortcutGap + shortcutWidth + arrowWidth;
            }

            /// <summary>
            /// Fills the background, in the highlight colour when the item is selected.
            /// </summary>
            public void Draw(Rectangle bounds, bool selected)
            {
                Color back = selected && this.menuItem.Enabled && !this.IsSeparator() ? SystemColors.Highlight : SystemColors.Menu;
                using (Brush brush = new SolidBrush(back))
                {
                    this.graphics.FillRectangle(brush, bounds);
                }
            }

            /// <summary>
            /// Draws a top-level item's text centred.
            /// </summary>
            public void Draw(Rectangle bounds)
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                this.graphics.DrawString(this.menuItem.Text, SystemInformation.MenuFont, SystemBrushes.MenuText, bounds, format);
            }

            /// <summary>
            /// Draws a submenu item: a separator line, or the image at imageIndex (none for -1),
            /// the text and the shortcut.
            /// </summary>
            public void Draw(Rectangle bounds, bool selected, int imageIndex)
            {
                if (this.IsSeparator())
                {
                    int y = bounds.Top + bounds.Height / 2;
                    this.graphics.DrawLine(SystemPens.ControlDark, bounds.Left + this.imageColumnWidth, y, bounds.Right - borderWidth, y);
                    return;
                }
                if (imageIndex >= 0)
                {
                    this.imageList.Draw(this.graphics, bounds.Left + imageMargin, bounds.Top + (bounds.Height - this.iconHeight) / 2, this.iconWidth, this.iconHeight, imageIndex);
                }
                Brush textBrush = !this.menuItem.Enabled ? SystemBrushes.GrayText : (selected ? SystemBrushes.HighlightText : SystemBrushes.MenuText);
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                Rectangle textBounds = new Rectangle(bounds.Left + this.imageColumnWidth + textMargin, bounds.Top, bounds.Width - this.imageColumnWidth - textMargin - arrowWidth, bounds.Height);
                this.graphics.DrawString(this.menuItem.Text, SystemInformation.MenuFont, textBrush, textBounds, format);
                format.Alignment = StringAlignment.Far;
                this.graphics.DrawString(this.GetShortcutText(), SystemInformation.MenuFont, textBrush, textBounds, format);
            }
        }
    }
}
