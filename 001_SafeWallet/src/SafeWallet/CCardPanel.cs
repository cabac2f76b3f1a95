namespace SafeWallet {
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Drawing;

  // Description: Used as Rich Text Data Panel for one card from the cards' list at the right
  // of the app's main window.

  // It is implemented as a single-column Table Layout Panel containing 3
  // rows. The first one is a 50-pixel high Table Layout Panel
  // mirroring the icon and the title on one card in the right list.
  // The second one is a 1-pixel separator line.
  // The third one contains the card's properties in individual panels below each other.
  internal class CCardPanel : System.Windows.Forms.Panel {
    // The card panel draws controls over two pre-defined vertical tables to
    // accomplish the desired look. The first is a three-row one with a
    // 50-pixel title row, a 1-pixel separator row and a row for the properties.
    private System.Windows.Forms.TableLayoutPanel ParentLayoutPanel;

    // This is the TableLayoutPanel from above that displays the card's icon & title
    private System.Windows.Forms.TableLayoutPanel pnlTitle;

    // The icon and title controls below will be places on the above panel
    private System.Windows.Forms.PictureBox pictureBoxCardIcon;
    private System.Windows.Forms.Label labelCardTitle;
    private System.Windows.Forms.PictureBox pictureBoxFavoriteIcon;

    // This panel is a 1-pixel thick line separating the title's and the card's contents
    private System.Windows.Forms.Panel panelSeparatorContainer;
    private System.Windows.Forms.Panel panelSeparator;

    // The second panel contains CPropertyPanels that represent the <Key,Value>
    // pairs of card properties. These are stacked one of each other in the bottom panel below
    private System.Windows.Forms.TableLayoutPanel pnlCard;

    // This is a common ImageList from Main window's Cards Tree
    public System.Windows.Forms.ImageList imageListCardDetails;

    // If no card is loaded to be displayed, we display a label
    private System.Windows.Forms.Label labelNoItems;

    // Set up the card panel
    public CCardPanel() {
      // Initialize all the layout panels and control panels
      ParentLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      pnlTitle = new System.Windows.Forms.TableLayoutPanel();
      pictureBoxCardIcon = new System.Windows.Forms.PictureBox();
      labelCardTitle = new System.Windows.Forms.Label();
      // Created only when a favorite card is shown. A non-null icon always goes with a third
      // 50-pixel column in pnlTitle, and ShowCard relies on that pairing when it removes the
      // column.
      pictureBoxFavoriteIcon = null;
      panelSeparatorContainer = new System.Windows.Forms.Panel();
      panelSeparator = new System.Windows.Forms.Panel();
      pnlCard = new System.Windows.Forms.TableLayoutPanel();
      // end initialization

      // Suspend layout of the panels while setting them up
      pnlTitle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pictureBoxCardIcon)).BeginInit();
      panelSeparatorContainer.SuspendLayout();

      //
      // pnlTitle
      //
      pnlTitle.BackColor = System.Drawing.Color.White;
      pnlTitle.ColumnCount = 2;
      // Fixed 50-pixel icon column; the title takes the remaining width.
      pnlTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50));
      pnlTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100));
      pnlTitle.Controls.Add(this.pictureBoxCardIcon, 0, 0);
      pnlTitle.Controls.Add(this.labelCardTitle, 1, 0);
      pnlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      pnlTitle.Location = new System.Drawing.Point(0, 0);
      pnlTitle.Margin = new System.Windows.Forms.Padding(0);
      pnlTitle.Name = "pnlTitle";
      pnlTitle.RowCount = 1;
      pnlTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      pnlTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      pnlTitle.Size = new System.Drawing.Size(378, 50);
      pnlTitle.TabIndex = 21;

      //
      // pictureBoxCardIcon
      //
      pictureBoxCardIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
      pictureBoxCardIcon.Location = new System.Drawing.Point(13, 9);
      // 13 + 32 + 3 = 48 pixels, so the icon fits inside the 50-pixel column.
      pictureBoxCardIcon.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
      pictureBoxCardIcon.Name = "pictureBoxCardIcon";
      pictureBoxCardIcon.Size = new System.Drawing.Size(32, 32);
      pictureBoxCardIcon.TabIndex = 0;
      pictureBoxCardIcon.TabStop = false;

      //
      // labelCardTitle
      //
      labelCardTitle.AutoSize = true;
      labelCardTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      labelCardTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      labelCardTitle.Location = new System.Drawing.Point(53, 0);
      labelCardTitle.Name = "labelCardTitle";
      labelCardTitle.Size = new System.Drawing.Size(322, 50);
      labelCardTitle.TabIndex = 1;
      labelCardTitle.Text = "Card Title";
      labelCardTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      //
      // panelSeparatorContainer
      //
      panelSeparatorContainer.BackColor = System.Drawing.Color.White;
      panelSeparatorContainer.Controls.Add(this.panelSeparator);
      panelSeparatorContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      panelSeparatorContainer.Location = new System.Drawing.Point(0, 50);
      // The 10-pixel side margins match pnlCard's 10-pixel padding, so the line spans the same
      // width as the property panels.
      panelSeparatorContainer.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
      panelSeparatorContainer.Name = "panelSeparatorContainer";
      panelSeparatorContainer.Size = new System.Drawing.Size(378, 1);
      panelSeparatorContainer.TabIndex = 23;

      //
      // panelSeparator
      //
      panelSeparator.Anchor = System.Windows.Forms.AnchorStyles.Top;
      panelSeparator.BackColor = System.Drawing.Color.Silver;
      panelSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
      panelSeparator.Location = new System.Drawing.Point(0, 0);
      panelSeparator.Margin = new System.Windows.Forms.Padding(0);
      panelSeparator.Name = "panelSeparator";
      panelSeparator.Padding = new System.Windows.Forms.Padding(0);
      panelSeparator.Size = new System.Drawing.Size(53, 1);
      panelSeparator.TabIndex = 0;

      //
      // pnlCard
      //
      pnlCard.AutoScroll = true;
      pnlCard.AutoSize = true;
      pnlCard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      pnlCard.BackColor = System.Drawing.Color.White;
      pnlCard.ColumnCount = 1;
      pnlCard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      pnlCard.Dock = System.Windows.Forms.DockStyle.Fill;
      pnlCard.Location = new System.Drawing.Point(0, 51);
      pnlCard.Margin = new System.Windows.Forms.Padding(0);
      pnlCard.Name = "pnlCard";
      pnlCard.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
      pnlCard.Size = new System.Drawing.Size(378, 298);
      pnlCard.TabIndex = 22;

      // Finally, set up the decorating panel that surrounds all of the above
      // This is the main layout control, which will hold what we've
      // placed above into three layers akin to a 3-row one-column grid
      // Title is row 1, Separator is row 2, and Card Properties is row 3
      ParentLayoutPanel.BackColor = System.Drawing.Color.White;
      ParentLayoutPanel.ColumnCount = 1;
      ParentLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      ParentLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      ParentLayoutPanel.Location = new System.Drawing.Point(1, 1);
      ParentLayoutPanel.Name = "ParentLayoutPanel";
      ParentLayoutPanel.RowCount = 3;
      // Row heights are 50 for the title, 1 for the separator, and the rest for the properties.
      // Changing the title height also needs pnlTitle's size to change.
      ParentLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      ParentLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      ParentLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      ParentLayoutPanel.Size = new System.Drawing.Size(378, 349);
      ParentLayoutPanel.TabIndex = 0;

      // Add the above-mentioned panels to it
      ParentLayoutPanel.Controls.Add(pnlTitle, 0, 0);
      ParentLayoutPanel.Controls.Add(panelSeparatorContainer, 0, 1);
      ParentLayoutPanel.Controls.Add(pnlCard, 0, 2);

      // Control used to show directions in this panel with no card selected
      labelNoItems = new System.Windows.Forms.Label();
      labelNoItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      labelNoItems.Dock = System.Windows.Forms.DockStyle.Fill;
      labelNoItems.Font = new System.Drawing.Font("Tahoma", 8.5f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelNoItems.Location = new System.Drawing.Point(0, 0);
      labelNoItems.Name = "labelNoItems";
      labelNoItems.Text = "No Card Selected";
      labelNoItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

      // Add them to the custom panel
      this.Controls.Add(labelNoItems);
      this.Controls.Add(ParentLayoutPanel);
      ((System.ComponentModel.ISupportInitialize)(pictureBoxCardIcon)).EndInit();
      pnlTitle.ResumeLayout(false);
      pnlTitle.PerformLayout();
      panelSeparatorContainer.ResumeLayout(false);

      // Blank out the panel contents on startup
      ClearCard();
    }

    // Show the contents of this card in this panel
    // Clears and repopulates the panel regardless of whether it is reuse or not
    // TemplateCard indicates whether the card being shown is a template card
    // Template cards always show even the empty properties
    public void ShowCard(CCard Card, System.Windows.Forms.ImageList imageListLarge, bool TemplateCard) {
      // Prevent the UI from flashing while updating it
      CImportFunctions.SendMessage((int)this.Handle, CImportFunctions.WM_SETREDRAW, 0, 0);

      // Clear any contents of this panel
      Control[] OldPanels = new Control[pnlCard.Controls.Count];
      pnlCard.Controls.CopyTo(OldPanels, 0);
      pnlCard.Controls.Clear();
      foreach(Control OldPanel in OldPanels) {
        OldPanel.Dispose();
      }

      // Suspended after the clear so that adding each property panel does not trigger a separate
      // layout pass.
      pnlCard.SuspendLayout();

      // Title and its icon are common to all cards
      labelCardTitle.Text = Card.Caption;
      // The index must exist in imageListLarge, or the indexer throws.
      pictureBoxCardIcon.Image = imageListLarge.Images[Card.IconIndex];

      // Only favorite cards show the favorite icon
      if(Card.FavoriteCard) {
        // Created only once. Later favorite cards reuse the existing icon without resetting its
        // image, and the column is not added a second time.
        if(pictureBoxFavoriteIcon == null) {
          // When it is not there, create it
          pictureBoxFavoriteIcon = new System.Windows.Forms.PictureBox();
          pictureBoxFavoriteIcon.Anchor = System.Windows.Forms.AnchorStyles.Right;
          pictureBoxFavoriteIcon.Location = new System.Drawing.Point(9, 9);
          pictureBoxFavoriteIcon.Margin = new System.Windows.Forms.Padding(3, 3, 13, 3);
          pictureBoxFavoriteIcon.Name = "pictureBoxFavoriteIcon";
          pictureBoxFavoriteIcon.Size = new System.Drawing.Size(32, 32);
          pictureBoxFavoriteIcon.TabIndex = 0;
          pictureBoxFavoriteIcon.TabStop = false;

          // And show it
          pictureBoxFavoriteIcon.Image = imageListLarge.Images[(int)EObjectIconIndexes.oiiFAVORITES_FOLDER];
          pnlTitle.ColumnCount = 3;
          pnlTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50));
          pnlTitle.Controls.Add(pictureBoxFavoriteIcon, 2, 0);
        }
      }
      else if(pictureBoxFavoriteIcon != null) {
        // Otherwise make sure our display is clean if it was showing a favorite before
        pnlTitle.ColumnCount = 2;
        // Removes the style added for the favorite column. It is always the third, because it is
        // added only after the two fixed ones.
        pnlTitle.ColumnStyles.RemoveAt(2);
        pnlTitle.Controls.Remove(pictureBoxFavoriteIcon);
        pictureBoxFavoriteIcon.Dispose();
        pictureBoxFavoriteIcon = null;
      }

      // Display the card's properties inside of this card
      foreach(CCardProperty prop in Card.Properties) {
        // Show the property only if not empty or this is a template card
        if(TemplateCard || !String.IsNullOrEmpty(prop.Value)) {
          AddPropertyControlPanel(prop, TemplateCard ? CPropertyPanel.EPropertyPanelMode.ppmTemplate
                                                     : CPropertyPanel.EPropertyPanelMode.ppmCardView);
        }
      }

      // Resume the layout of every property panel that was added
      int i;
      CPropertyPanel PropPanel = null;
      for(i = 0; i < pnlCard.Controls.Count; ++i) {
          // Every control in pnlCard must be a CPropertyPanel, or this cast throws.
          PropPanel = (CPropertyPanel)pnlCard.Controls[i];
          PropPanel.ResumeLayout(true);
      }
      
      // And ask the panel to update its properties' looks and positions
      pnlCard.ResumeLayout(true);
      pnlCard.VerticalScroll.Visible = true;
      // Mirror of ClearCard: show the card parts and hide the hint.
      pnlCard.Visible = panelSeparatorContainer.Visible = pnlTitle.Visible = true;
      labelNoItems.Visible = false;

      CImportFunctions.SendMessage((int)this.Handle, CImportFunctions.WM_SETREDRAW, 1, 0);
      // Redrawing was off during the update, so a full repaint is forced once it is back on.
      this.Refresh();
    }

    // Given a card property, creates its UI panel and stacks it to the bottom of
    // the property columns already in the pnlCard panel.
    // Template edit control panel uncompresses the properties to allow for editing.
    private void AddPropertyControlPanel(CCardProperty property, CPropertyPanel.EPropertyPanelMode PropertyPanelMode) {
      // Property is a Rich Data control panel contained by CPropertyPanel()
      CPropertyPanel pnlProperty = null;

      // Use the appropriate Rich Data's panel
      switch(property.ObjectType) {
        case CFileObject.EFileObjectType.botCpString:      // Display a common Rich Data panel
          // The current client width is passed so that each property panel is built to the panel's
          // present width.
          pnlProperty = new CStringPropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails);
          break;
        case CFileObject.EFileObjectType.botCpNumeric:    // Display a specialized Numeric control panel
          pnlProperty = new CNumericPropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails);
          break;
        case CFileObject.EFileObjectType.botCpDate:       // Display a Date control panel
          pnlProperty = new CDatePropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails);
          break;
        case CFileObject.EFileObjectType.botCpTime:       // Display a Time control panel
          pnlProperty = new CTimePropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails);
          break;
        case CFileObject.EFileObjectType.botCpDateTime:    // Display a Date+Time control panel
          pnlProperty = new CDateTimePropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails);
          break;
        case CFileObject.EFileObjectType.botCpPassword:   // Display a password property with special
          pnlProperty = new CPasswordPropertyPanel(property, pnlCard.ClientSize.Width,
                                                PropertyPanelMode, imageListCardDetails); // show and copy buttons
          break;
        case CFileObject.EFileObjectType.botCpUpperCaseString: // Display a string that always converts
          pnlProperty = new CUpperCasePropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails); // itself to upper case
          break;
        case CFileObject.EFileObjectType.botCpWebAddress: // Display a panel with a special button
          pnlProperty = new CWebAddressPropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails); // that will open a web browser
          break;
        case CFileObject.EFileObjectType.botCpEmail:      // Display a panel with a special button
          pnlProperty = new CEmailPropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails); // that opens the default mail reader
          break;
        case CFileObject.EFileObjectType.botCpPhoneNumber: // Display a panel with a special button
          pnlProperty = new CPhonePropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails); // that will call a phone number
          break;
        case CFileObject.EFileObjectType.botCpNote:       // Display a multi-line note panel
          pnlProperty = new CNotePropertyPanel(property, pnlCard.ClientSize.Width,
                                                 PropertyPanelMode, imageListCardDetails);
          break;
      }

      // Just in case of an error above
      if(pnlProperty == null) {
          return;
      }

      // Suspend rendering/recomputing layout until done
      pnlProperty.SuspendLayout();

      // Stack this after the previous property, or start it at (0,0) if this is the first one
      Control PrevPanel;
      // Each panel starts at the bottom edge of the last one added. For example, a first panel at
      // Y 0 with height 30 puts the next one at Y 30.
      if(pnlCard.Controls.Count > 0) {
          PrevPanel = pnlCard.Controls[(pnlCard.Controls.Count - 1)];
          pnlProperty.Location = new System.Drawing.Point(0, (PrevPanel.Location.Y + PrevPanel.Size.Height));
      }
      else {
          pnlProperty.Location = new System.Drawing.Point(0, 0);
      }

      // Name the panel to show that they're ours
      pnlProperty.Name = "pnlProperty" + pnlCard.Controls.Count.ToString();

      // And, finally, add it to the panel in the collection
      pnlCard.Controls.Add(pnlProperty);
      pnlProperty.ResumeLayout();
    }

    // Clear the contents of this panel and show the label
    public void ClearCard() {
        // Hides the card parts without removing the property panels. They stay in pnlCard until
        // the next ShowCard clears them.
        pnlCard.Visible = panelSeparatorContainer.Visible = pnlTitle.Visible = false;
        labelNoItems.Visible = true;
    }

    // Set the text to be shown in the no items label
    public void SetNoItemsLabel(string labelText) {
        labelNoItems.Text = labelText;
    }

    // this.Controls any changes should also go into the labelNoItems.Visible update
    public void ControlsAdd(Control value) {
        this.Controls.Add(value);
        labelNoItems.Visible = this.Controls.Count == 0;
    }

    // this.Controls any changes should also go into the labelNoItems.Visible update
    public void ControlsClear() {
        this.Controls.Clear();
        labelNoItems.Visible = this.Controls.Count == 0;
    }
  }
}
