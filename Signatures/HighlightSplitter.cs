/*
 * Splitter that tracks a control it can hide, along with a hot state and a timer-driven animation.
 * The constructor wires click, resize, mouse-leave and mouse-move handlers, and a timer whose Tick
 * drives the animation. Once a handle exists it records the parent form and sets the split state
 * from the target control's visibility. Mouse-down starts an ordinary drag only while the target
 * control is visible and no animation is running.
 */
using System;

namespace App.Signatures
{
    #region PilotInterface
	/// <summary>
	/// Splitter 的摘要说明。
	/// </summary>	
    public partial class HighlightSplitter : System.Windows.Forms.Splitter
    {
        #region 私有变量
        /// <summary>
        /// Blended once per instance from the system colours current at construction time.
        /// </summary>
        private System.Drawing.Color hotColor = BlendColors(System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.Window, 70);
        private System.Windows.Forms.Border3DStyle borderStyle = System.Windows.Forms.Border3DStyle.Flat;
        /// <summary>
        /// Copied into the timer's Interval in the constructor, so changing the field later does
        /// not change the timer.
        /// </summary>
        private int animationInterval = 20;
        private int animationStep = 20;
        private bool isAnimating = false;
        private System.Windows.Forms.Control controlToHide = null;
        private System.Drawing.Rectangle hotRectangle;
        private System.Windows.Forms.Form parentForm = null;
        private bool isHot = false;
        private SplitterController controller;
        private System.Windows.Forms.Timer animationTimer;
        private int controlWidth;
        private int controlHeight;
        private int parentWidth;
        private int parentHeight;
        private SplitStyle splitState;
        private bool isDragging = false;
        #endregion
        #region 私有方法
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The form is looked up only once the handle exists, because before that the splitter
            // may not yet be placed on a form.
            parentForm = this.FindForm();
            // The initial state mirrors the control's visibility; with no control set, splitState
            // keeps its default.
            if (this.controlToHide != null)
            {
                if (this.controlToHide.Visible == true)
                {
                    this.splitState = SplitStyle.visible;
                }
                else
                {
                    this.splitState = SplitStyle.hidden;
                }
            }
            else
            {
                return;
            }
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repainting on an enabled change lets the new state show right away.
            this.Invalidate();
        }
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Mouse-down is swallowed, so no drag starts, when there is no control, an animation
            // is running, or the control is hidden.
            if (this.controlToHide != null && !this.isAnimating && this.controlToHide.Visible == true)
            {
                base.OnMouseDown(e);
            }
        }
        #endregion
        public HighlightSplitter()
		{
		   this.Click       	+=  new System.EventHandler(OnSplitterClick);		
		   this.Resize      	+=  new System.EventHandler(this.OnSplitterResize);		
		   this.MouseLeave 		+=  new System.EventHandler(OnSplitterMouseLeave);		
           this.MouseMove		+= 	new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseMove);
           this.animationTimer 				=  	new System.Windows.Forms.Timer();
           this.animationTimer.Interval 	= 	this.animationInterval;
           this.animationTimer.Tick 		+= 	new System.EventHandler(OnAnimationTimerTick);
        }
	}
	#endregion
}
