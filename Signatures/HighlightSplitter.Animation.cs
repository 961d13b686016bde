using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Signatures
{
    public enum SplitStyle
    {
        visible,
        hidden
    }

    public class SplitterController
    {
    }

    public partial class HighlightSplitter
    {
        /// <summary>
        /// The control that a click on the splitter hides and shows again.
        /// </summary>
        public Control ControlToHide
        {
            get { return this.controlToHide; }
            set { this.controlToHide = value; }
        }

        /// <summary>
        /// Mixes two colours; weight is the percentage of the first.
        /// </summary>
        public static Color BlendColors(Color first, Color second, int weight)
        {
            return Color.FromArgb(
                (first.R * weight + second.R * (100 - weight)) / 100,
                (first.G * weight + second.G * (100 - weight)) / 100,
                (first.B * weight + second.B * (100 - weight)) / 100);
        }

        private bool IsHorizontal()
        {
            return this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom;
        }

        /// <summary>
        /// Starts collapsing a visible control or restoring a hidden one, unless the click ends
        /// a drag or an animation is already running.
        /// </summary>
        private void OnSplitterClick(object sender, EventArgs e)
        {
            if (this.isDragging)
            {
                this.isDragging = false;
                return;
            }
            if (this.controlToHide == null || this.isAnimating) return;
            if (this.splitState == SplitStyle.visible)
            {
                this.controlWidth = this.controlToHide.Width;
                this.controlHeight = this.controlToHide.Height;
            }
            else
            {
                if (this.IsHorizontal()) this.controlToHide.Height = 0; else this.controlToHide.Width = 0;
                this.controlToHide.Visible = true;
            }
            this.isAnimating = true;
            this.animationTimer.Start();
        }

        /// <summary>
        /// Moves the control's size one step towards hidden or restored, and ends the animation
        /// there.
        /// </summary>
        private void OnAnimationTimerTick(object sender, EventArgs e)
        {
            int full = this.IsHorizontal() ? this.controlHeight : this.controlWidth;
            int size = this.IsHorizontal() ? this.controlToHide.Height : this.controlToHide.Width;
            bool done;
            if (this.splitState == SplitStyle.visible)
            {
                size = Math.Max(0, size - this.animationStep);
                done = size == 0;
            }
            else
            {
                size = Math.Min(full, size + this.animationStep);
                done = size == full;
            }
            if (this.IsHorizontal()) this.controlToHide.Height = size; else this.controlToHide.Width = size;
            if (!done) return;

            this.animationTimer.Stop();
            if (this.splitState == SplitStyle.visible)
            {
                this.controlToHide.Visible = false;
                if (this.IsHorizontal()) this.controlToHide.Height = full; else this.controlToHide.Width = full;
                this.splitState = SplitStyle.hidden;
            }
            else
            {
                this.splitState = SplitStyle.visible;
            }
            this.isAnimating = false;
            this.Invalidate();
        }

        private void OnSplitterResize(object sender, EventArgs e)
        {
            this.hotRectangle = this.ClientRectangle;
            this.Invalidate();
        }

        private void OnSplitterMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.controlToHide != null && this.controlToHide.Visible)
            {
                this.isDragging = true;
            }
            bool hot = this.hotRectangle.Contains(e.X, e.Y);
            if (hot != this.isHot)
            {
                this.isHot = hot;
                this.Invalidate();
            }
        }

        private void OnSplitterMouseLeave(object sender, EventArgs e)
        {
            this.isHot = false;
            this.Invalidate();
        }

        /// <summary>
        /// Paints the hover colour while the mouse is over the splitter.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.isHot && this.Enabled)
            {
                using (Brush brush = new SolidBrush(this.hotColor))
                {
                    e.Graphics.FillRectangle(brush, this.ClientRectangle);
                }
            }
            ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, this.borderStyle);
        }
    }
}
