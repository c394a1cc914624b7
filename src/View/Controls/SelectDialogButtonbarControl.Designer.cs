namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    partial class SelectDialogButtonbarControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_button1 = new System.Windows.Forms.CheckBox();
            this.m_buttonLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_buttonLayoutPanel
            // 
            this.m_buttonLayoutPanel.AutoSize = true;
            this.m_buttonLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_buttonLayoutPanel.ColumnCount = 1;
            this.m_buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_buttonLayoutPanel.Controls.Add(this.m_button1, 0, 0);
            this.m_buttonLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_buttonLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_buttonLayoutPanel.Margin = new System.Windows.Forms.Padding(2);
            this.m_buttonLayoutPanel.Name = "m_buttonLayoutPanel";
            this.m_buttonLayoutPanel.RowCount = 1;
            this.m_buttonLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_buttonLayoutPanel.Size = new System.Drawing.Size(12, 12);
            this.m_buttonLayoutPanel.TabIndex = 2;
            this.m_buttonLayoutPanel.Visible = false;
            // 
            // m_button1
            // 
            this.m_button1.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_button1.AutoCheck = false;
            this.m_button1.AutoSize = true;
            this.m_button1.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_button1.Location = new System.Drawing.Point(3, 3);
            this.m_button1.Name = "m_button1";
            this.m_button1.Size = new System.Drawing.Size(6, 6);
            this.m_button1.TabIndex = 1;
            this.m_button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_button1.UseVisualStyleBackColor = true;
            this.m_button1.Visible = false;
            // 
            // SelectDialogButtonbarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_buttonLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SelectDialogButtonbarControl";
            this.Size = new System.Drawing.Size(12, 12);
            this.m_buttonLayoutPanel.ResumeLayout(false);
            this.m_buttonLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_buttonLayoutPanel;
        private System.Windows.Forms.CheckBox m_button1;
    }
}
