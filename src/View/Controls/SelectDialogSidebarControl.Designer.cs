namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    partial class SelectDialogSidebarControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDialogSidebarControl));
            this.m_panelList = new System.Windows.Forms.ComboBox();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_button1 = new System.Windows.Forms.CheckBox();
            this.m_button2 = new System.Windows.Forms.CheckBox();
            this.m_button3 = new System.Windows.Forms.CheckBox();
            this.m_tableLayoutPanel.SuspendLayout();
            this.m_buttonLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelList
            // 
            resources.ApplyResources(this.m_panelList, "m_panelList");
            this.m_panelList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_panelList.FormattingEnabled = true;
            this.m_panelList.Name = "m_panelList";
            this.m_panelList.SelectedIndexChanged += new System.EventHandler(this.m_panelList_SelectedIndexChanged);
            // 
            // m_tableLayoutPanel
            // 
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.m_panelList, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_buttonLayoutPanel, 0, 2);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // 
            // m_buttonLayoutPanel
            // 
            resources.ApplyResources(this.m_buttonLayoutPanel, "m_buttonLayoutPanel");
            this.m_buttonLayoutPanel.Controls.Add(this.m_button1, 0, 0);
            this.m_buttonLayoutPanel.Controls.Add(this.m_button2, 1, 0);
            this.m_buttonLayoutPanel.Controls.Add(this.m_button3, 2, 0);
            this.m_buttonLayoutPanel.Name = "m_buttonLayoutPanel";
            // 
            // m_button1
            // 
            resources.ApplyResources(this.m_button1, "m_button1");
            this.m_button1.AutoCheck = false;
            this.m_button1.Name = "m_button1";
            this.m_button1.UseVisualStyleBackColor = true;
            // 
            // m_button2
            // 
            resources.ApplyResources(this.m_button2, "m_button2");
            this.m_button2.AutoCheck = false;
            this.m_button2.Name = "m_button2";
            this.m_button2.UseVisualStyleBackColor = true;
            // 
            // m_button3
            // 
            resources.ApplyResources(this.m_button3, "m_button3");
            this.m_button3.AutoCheck = false;
            this.m_button3.Name = "m_button3";
            this.m_button3.UseVisualStyleBackColor = true;
            // 
            // SelectDialogSidebarControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "SelectDialogSidebarControl";
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_buttonLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox m_panelList;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel m_buttonLayoutPanel;
        private System.Windows.Forms.CheckBox m_button1;
        private System.Windows.Forms.CheckBox m_button2;
        private System.Windows.Forms.CheckBox m_button3;
    }
}
