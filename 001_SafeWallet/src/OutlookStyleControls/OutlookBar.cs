/*
 * A Windows Forms control that draws a vertical stack of OutlookBarButton items, keeps one
 * selected and one hovered, and raises its own Click event when the left mouse button picks a
 * visible button. Buttons live in the nested ButtonCollection, which gives each inserted or
 * replaced button a reference to the bar and recomputes the control's maximum height. The layout
 * is a fixed grid where button i starts at y = i*(ButtonHeight+1)+1. Hit testing, hover tracking
 * and selection repainting all reuse or invert that formula. Hover and selection changes repaint
 * only the affected buttons through a Graphics taken from the window handle, while Paint redraws
 * every button.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace OutlookStyleControls
{
	public sealed partial class OutlookBar : UserControl
	{
		/// <summary>
		/// Created in the constructor with this bar as owner; the private setter stops callers from
		/// replacing the collection, though they can still add to it.
		/// </summary>
		public ButtonCollection Buttons { get; private set; }
		/// <summary>
		/// The selected button, or null when none; setting it through SetSelectedButton repaints
		/// the old and new buttons, while writing the field directly does not.
		/// </summary>
		protected OutlookBarButton m_SelectedButton = null;
		/// <summary>
		/// Row of the button currently drawn with hover highlight, -1 for none; OnMouseMove sets
		/// it, and OnMouseLeave or moving below the buttons resets it.
		/// </summary>
		protected int HoveredIndex = -1;
		/// <summary>
		/// Auto-property with no range check: SetButtonHeight keeps values at 18 or more, but this
		/// setter does not, and every layout formula uses ButtonHeight + 1 as the row pitch.
		/// </summary>
		public int ButtonHeight { get; set; }
		/// <summary>
		/// Six colour fields with fixed RGB defaults, each read and written both by a Get/Set
		/// method pair and by one Gradient* property below.
		/// </summary>
		protected Color ButtonColor = Color.FromArgb(178, 193, 140);
		protected Color ButtonHoverColor = Color.FromArgb(234, 240, 207);
		protected Color BorderColor = Color.FromArgb(247, 192, 91);
		protected Color PanelColor = Color.FromArgb(255, 255, 220);
		protected Color SelectedColor = Color.FromArgb(239, 150, 21);
		protected Color HighlightColor = Color.FromArgb(251, 230, 148);

		/// <summary>
		/// Invocation list behind the public Click event, built by AddButtonClick and
		/// RemoveButtonClick; it is null while nobody subscribes.
		/// </summary>
		private ButtonClickEventHandler mButtonClicked = null;
        /// <summary>
        /// Re-entry guard for UserControl_OnResize: assigning Height inside that handler raises
        /// Resize again, and the flag makes the nested call do nothing.
        /// </summary>
        private bool m_bResizingByMyself = false;

		/// <summary>
		/// designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public OutlookBar() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Any Resize raised inside InitializeComponent runs while ButtonHeight is still 0, so
			// Height % 1 is 0 and no snapping happens.
			Buttons = new ButtonCollection(this);
			// Goes through the property, so the 18-pixel floor of SetButtonHeight is not applied,
			// though 30 is above it anyway.
			ButtonHeight = 30;
		}

		#region Properties

		public int GetButtonHeight()
		{
			return ButtonHeight;
		}

		public void SetButtonHeight(int value)
		{
			// Values of 18 or less become 18, so 12 stores 18 and 25 stores 25; no relayout or
			// repaint follows here.
			if (value > 18)
				ButtonHeight = value;
			else
				ButtonHeight = 18;
		}

		public Color GetButtonColor()
		{
			return ButtonColor;
		}

		public void SetButtonColor(Color value)
		{
			ButtonColor = value;
		}

		public Color GetButtonHoverColor()
		{
			return ButtonHoverColor;
		}

		public void SetButtonHoverColor(Color value)
		{
			ButtonHoverColor = value;
		}

		public Color GetBorderColor()
		{
			return BorderColor;
		}

		public void SetBorderColor(Color value)
		{
			BorderColor = value;
		}

		public Color GetPanelColor()
		{
			return PanelColor;
		}

		public void SetPanelColor(Color value)
		{
			PanelColor = value;
		}

		public Color GetSelectedColor()
		{
			return SelectedColor;
		}

		public void SetSelectedColor(Color value)
		{
			SelectedColor = value;
		}

		public Color GetHighlightColor()
		{
			return HighlightColor;
		}

		public void SetHighlightColor(Color value)
		{
			HighlightColor = value;
		}

		public OutlookBarButton GetSelectedButton()
		{
			return m_SelectedButton;
		}

		public void SetSelectedButton(OutlookBarButton value)
		{
			// Repaints while m_SelectedButton still holds the old button and only then stores the
			// new one; in the reverse order SetActiveButton would see old == new and draw nothing.
			SetActiveButton(m_SelectedButton, value);
			m_SelectedButton = value;
		}

		public OutlookBar.ButtonCollection GetButtons()
		{
			return Buttons;
		}

		public OutlookBarButton SelectedButton
		{
			get { return GetSelectedButton(); }
			set { SetSelectedButton(value); }
		}

		// The gradient of a plain button runs from its light to its dark colour; hovered and
		// selected buttons use their own pairs.
		public Color GradientButtonNormalLight
		{
			// Backed by ButtonHoverColor, so this property and Get/SetButtonHoverColor share one
			// field; each Gradient* property below is tied to a single colour field in the same
			// way.
			get { return GetButtonHoverColor(); }
			set { SetButtonHoverColor(value); }
		}

		public Color GradientButtonNormalDark
		{
			get { return GetButtonColor(); }
			set { SetButtonColor(value); }
		}

		public Color GradientButtonHoverLight
		{
			get { return GetPanelColor(); }
			set { SetPanelColor(value); }
		}

		public Color GradientButtonHoverDark
		{
			get { return GetBorderColor(); }
			set { SetBorderColor(value); }
		}

		public Color GradientButtonSelectedLight
		{
			get { return GetHighlightColor(); }
			set { SetHighlightColor(value); }
		}

		public Color GradientButtonSelectedDark
		{
			get { return GetSelectedColor(); }
			set { SetSelectedColor(value); }
		}

		/// <summary>
		/// Raised when a button is clicked with the left mouse button, after it became the
		/// selected button.
		/// </summary>
		public new event ButtonClickEventHandler Click
		{
			// Subscribers go to mButtonClicked instead of the inherited Control.Click, which the
			// control itself handles through base.Click wired in InitializeComponent.
			add { AddButtonClick(value); }
			remove { RemoveButtonClick(value); }
		}

        /// <summary>
        /// Synchronized locks this instance around the update so concurrent subscriptions do not
        /// overwrite each other; Delegate.Combine with a null list simply returns the added
        /// handler.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void AddButtonClick(OutlookBar.ButtonClickEventHandler value)
        {
            this.mButtonClicked = (OutlookBar.ButtonClickEventHandler)Delegate.Combine(this.mButtonClicked, value);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RemoveButtonClick(OutlookBar.ButtonClickEventHandler value)
        {
            // Delegate.Remove drops the last matching entry and leaves the list unchanged when the
            // handler is absent; removing the only handler sets the field back to null.
            this.mButtonClicked = (OutlookBar.ButtonClickEventHandler)Delegate.Remove(this.mButtonClicked, value);
        }
		#endregion

		#region Methods

        /// <summary>
        /// Redraws just the two buttons touched by a selection change: the old one unselected and
        /// the new one selected, both without hover highlight.
        /// </summary>
        private void SetActiveButton(OutlookBarButton oldbutton, OutlookBarButton newbutton)
        {
            // Covers re-selecting the current button and null to null, so nothing is drawn.
            if (oldbutton == newbutton) return;

            int oldbuttonindex = -1;
            int newbuttonindex = -1;
            // GetItemIndex yields -1 for null or a button not in Buttons, and that side is then
            // skipped.
            oldbuttonindex = Buttons.GetItemIndex(oldbutton);
            newbuttonindex = Buttons.GetItemIndex(newbutton);

            // Draws straight onto the window outside a Paint event; Handle creates the window
            // handle if it does not exist yet, and the Graphics is disposed after both draws.
            Graphics oGraphics = Graphics.FromHwnd(this.Handle);
            // Top edge of row i is i*ButtonHeight + i + 1, so index 2 with height 30 lands at 63:
            // one border pixel on top plus a one-pixel gap after each earlier button.
            if (oldbuttonindex >= 0)
                Buttons.Item(oldbuttonindex).Draw(oGraphics, 0, oldbuttonindex * ButtonHeight + oldbuttonindex + 1, false, false);
            if (newbuttonindex >= 0)
                Buttons.Item(newbuttonindex).Draw(oGraphics, 0, newbuttonindex * ButtonHeight + newbuttonindex + 1, true, false);
            oGraphics.Dispose();
        }


        public OutlookBarButton GetButtonAt(int nPointX, int nPointY)
        {
            // Inverts the layout formula, so y = 63 with height 30 gives 62/31 = 2. Integer
            // division truncates toward zero, so y = 0 gives -1/31 = 0 and also maps to the first
            // button. nPointX is not used.
            int nButtonIndex = (nPointY - 1) / (ButtonHeight + 1);

            if (nButtonIndex >= 0 && nButtonIndex < Buttons.Count)
                return Buttons.Item(nButtonIndex);
            else
                return null;
        }

        private void OnResizeLayout()
        {
            // Caps the height at all rows plus the top pixel, so three buttons of height 30 give
            // 3*31+1 = 94, and a width of 0 leaves width unlimited; the designer is left uncapped.
            if (!this.DesignMode)
                this.MaximumSize = new Size(0, Buttons.Count * (ButtonHeight + 1) + 1);
            Invalidate();
        }


		#endregion


		#region Events

		private void OnInitControl(Object sender, System.EventArgs e)
		{
			// Run on Load: double buffering with AllPaintingInWmPaint avoids separate background
			// erasing, and ResizeRedraw repaints the whole control on every resize.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserMouse |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}


		private void OnPaintControl(Object sender, PaintEventArgs e)
		{
			// Starts at 1 for the top border pixel; paint positions match the i*(ButtonHeight+1)+1
			// formula used by hit and hover code only while each GetItemHeight equals
			// ButtonHeight.
			int yButtonPosition = 1;

			foreach (OutlookBarButton button in GetButtons())
			{
				// The hover flag is false, so a full repaint shows no hover highlight even though
				// HoveredIndex keeps its value.
				button.Draw(e.Graphics, 0, yButtonPosition,
					button.Equals(m_SelectedButton), false);
				yButtonPosition = yButtonPosition + button.GetItemHeight() + 1;
			}
		}

        private void OnButtonClick(Object sender, System.EventArgs e)
        {
            // Wired to base.Click; only mouse-raised clicks carry MouseEventArgs, so Click raised
            // any other way is ignored.
            if (!(e is MouseEventArgs))
                return;

            MouseEventArgs oMouseEventArgs = (MouseEventArgs)e;
            // Right and middle clicks neither select nor raise Click.
            if (oMouseEventArgs.Button != MouseButtons.Left)
                return;

            // Same row formula as GetButtonAt, so Y = 40 with height 30 gives 39/31 = 1, the
            // second button.
            int nButtonIndex = (oMouseEventArgs.Y - 1) / (ButtonHeight + 1);
            if (nButtonIndex < 0 || nButtonIndex >= Buttons.Count)
                return;

            OutlookBarButton button = Buttons.Item(nButtonIndex);

            if (button == null)
                return;
            // An invisible button still occupies its row but cannot be selected.
            if (!button.IsVisible())
                return;

            // Selection and its repaint happen before subscribers run, so handlers already see the
            // new SelectedButton.
            SetSelectedButton(button);

            // Copies the button, click count, position and wheel delta of the original mouse
            // arguments.
            ButtonClickEventArgs oClickEventArgs = new ButtonClickEventArgs(m_SelectedButton, oMouseEventArgs);
            if (mButtonClicked != null)
            {
                // Called synchronously with the bar as sender.
                mButtonClicked(this, oClickEventArgs);
            }
        }

        private void OnButtonDoubleClick(Object sender, System.EventArgs e)
        {
            // nothing
        }

        /// <summary>
        /// Repaints only the hovered row in its plain or selected look, then forgets the hover
        /// index.
        /// </summary>
        private void OnMouseLeave(Object sender, System.EventArgs e)
        {
            // remove highlight from hover button
            if (HoveredIndex >= 0)
            {
                Graphics oGraphics = Graphics.FromHwnd(this.Handle);

                OutlookBarButton button = Buttons.Item(HoveredIndex);
                button.Draw(oGraphics, 0, HoveredIndex * ButtonHeight + HoveredIndex + 1, button.Equals(m_SelectedButton), false);

                HoveredIndex = -1;
                oGraphics.Dispose();
            }
        }

        private void OnMouseMove(Object sender, MouseEventArgs e)
        {
            // Hover tracking runs only while no mouse button is held, so dragging leaves the
            // highlight where it was.
            if (e.Button == MouseButtons.None)
            {
                // Positions below the last button give an index of Buttons.Count or more and take
                // the else branch, which clears the hover.
                int nButtonIndex = (e.Location.Y - 1) / (ButtonHeight + 1);
                if (nButtonIndex >= 0 && nButtonIndex < Buttons.Count)
                {
                    // is mouse over the same button?
                    if (HoveredIndex == nButtonIndex)
                        return;

                    // remove highlight from old button
                    Graphics oGraphics = Graphics.FromHwnd(this.Handle);

                    // Removes the highlight from the previous row before drawing the new one,
                    // keeping its selected look.
                    if (HoveredIndex >= 0)
                    {
                        OutlookBarButton oButton = Buttons.Item(HoveredIndex);
                        oButton.Draw(oGraphics, 0, HoveredIndex * ButtonHeight + HoveredIndex + 1, oButton.Equals(m_SelectedButton), false);
                    }

                    // highlight new button
                    OutlookBarButton newButton = Buttons.Item(nButtonIndex);
                    // The final true draws the hover highlight on top of the normal or selected
                    // state.
                    newButton.Draw(oGraphics, 0, nButtonIndex * ButtonHeight + nButtonIndex + 1, newButton.Equals(m_SelectedButton), true);

                    HoveredIndex = nButtonIndex;
                    oGraphics.Dispose();
                }
                else
                {
                    // The pointer is below the last button, so any existing highlight is removed.
                    if (HoveredIndex >= 0)
                    {
                        Graphics oGraphics = Graphics.FromHwnd(this.Handle);
                        OutlookBarButton oButton = Buttons.Item(HoveredIndex);
                        oButton.Draw(oGraphics, 0, HoveredIndex * ButtonHeight + HoveredIndex + 1, oButton.Equals(m_SelectedButton), false);
                        HoveredIndex = -1;
                        oGraphics.Dispose();
                    }

                }
            }
        }



        /// <summary>
        /// resize the height of the outlook bar, so that
        /// the control always ends at the end of the last button
        /// </summary>
        private void UserControl_OnResize(object sender, System.EventArgs e)
        {
			// Snapping is skipped in the designer.
			if (!DesignMode)
			{
                if (!m_bResizingByMyself)
                {
                    m_bResizingByMyself = true;
                    // Rounds the height down to whole rows: Height 100 with ButtonHeight 30 leaves
                    // 100 % 31 = 7, so Height becomes 3*31 = 93.
                    if ((Height % (ButtonHeight + 1)) > 0)
                        Height = (Height / (ButtonHeight + 1)) * (ButtonHeight + 1);
                    Invalidate();
                    // Cleared only after the nested Resize raised by the Height assignment has
                    // returned, so later outside resizes are snapped again.
                    m_bResizingByMyself = false;
                }
			}
        }

		#endregion
		public sealed partial class ButtonCollection : System.Collections.CollectionBase
		{
			/// <summary>
			/// Owner bar passed in by the OutlookBar constructor; the internal constructor means
			/// only this assembly can create a collection.
			/// </summary>
			protected OutlookBar mOutlookBar;

			internal ButtonCollection(OutlookBar bar)
			{
				mOutlookBar = bar;
			}

			/// <summary>
			/// IndexerName makes the read-only indexer compile under the name Button as seen
			/// through reflection and other languages; C# callers still use brackets.
			/// </summary>
			[System.Runtime.CompilerServices.IndexerName("Button")]
			public OutlookBarButton this[int index]
			{
				get { return Item(index); }
			}

			public OutlookBarButton Item(int index)
			{
				// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the
				// underlying list.
				return (OutlookBarButton)List[index];
			}

			/// <summary>
			/// -1 when the button is not in the collection, as for a null button.
			/// </summary>
			public int GetItemIndex(OutlookBarButton button)
			{
				return List.IndexOf(button);
			}

			public int Add(OutlookBarButton button)
			{
				// Returns the new index; CollectionBase rejects a null button with
				// ArgumentNullException, and a successful insert runs OnInsertComplete.
				return List.Add(button);
			}

			private OutlookBar GetOutlookBar()
			{
				return mOutlookBar;
			}

			/// <summary>
			/// Runs after every insert: gives the button its owning bar, then recomputes the
			/// maximum height and invalidates.
			/// </summary>
			protected override void OnInsertComplete(int index, Object realobject)
			{
				OutlookBarButton oButton = (OutlookBarButton)realobject;

				oButton.SetBar(mOutlookBar);
				GetOutlookBar().OnResizeLayout();

				base.OnInsertComplete(index, realobject);
			}

			/// <summary>
			/// Runs after an entry is replaced through the list; the new button gets the bar and
			/// the layout is redone.
			/// </summary>
			protected override void OnSetComplete(int index, Object oldobj, Object newobj)
			{
				OutlookBarButton oButton = (OutlookBarButton)newobj;

				oButton.SetBar(mOutlookBar);
				GetOutlookBar().OnResizeLayout();

				base.OnSetComplete(index, oldobj, newobj);
			}

			/// <summary>
			/// After Clear with height 30 the cap becomes 0*31+1 = 1 pixel outside the designer.
			/// </summary>
			protected override void OnClearComplete()
			{
				GetOutlookBar().OnResizeLayout();
				base.OnClearComplete();
			}
		}

		#region Component Designer generated code
		protected override void Dispose(bool disposing) 
		{ 
			// Only an explicit Dispose releases the designer container; a false argument goes
			// straight to the base.
			if (disposing) 
 			{ 
				if (components != null)  
 				{ 
					components.Dispose(); 
 				} 
 			} 
			base.Dispose(disposing); 
		} 

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// OutlookBar
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "OutlookBar";
			this.Size = new System.Drawing.Size(166, 48);
			this.DoubleClick += new System.EventHandler(this.OnButtonDoubleClick);
			this.Load += new System.EventHandler(this.OnInitControl);
			base.Click += new System.EventHandler(this.OnButtonClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.Resize += new System.EventHandler(this.UserControl_OnResize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintControl);
			this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);

		[Serializable]
		public sealed class ButtonClickEventArgs : MouseEventArgs
		{
			/// <summary>
			/// Set once in the constructor; it holds the bar's selected button at the moment of the
			/// click, not its index.
			/// </summary>
			public readonly OutlookBarButton SelectedButton;

			public ButtonClickEventArgs(OutlookBarButton selectedbutton, MouseEventArgs orgeventargs)
				: base(orgeventargs.Button, orgeventargs.Clicks, orgeventargs.X, orgeventargs.Y, orgeventargs.Delta)
			{
				SelectedButton = selectedbutton;
			}
		}

        #endregion
	}
}
