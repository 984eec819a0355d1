/*
 * Windows Forms user control that shows and edits the terminology verification settings. Each
 * public property reads or writes one child control directly, so it holds no state of its own. The
 * severity properties are combo box indexes with three items, read by
 * SegmentVerifier.GetErrorLevel after being copied into the settings. The fuzzy threshold box
 * accepts 30 to 99 and starts at 99, and it is enabled only while the fuzzy exclusion box is
 * checked. The termbase name box is read-only and is filled by the settings page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTrans.TerminologyProvider.Verifier.Settings
{
    public class VerifcationSettings : UserControl
    {
        #region Constructor

        /// <summary>
        /// CheckedChanged fires only on a change, so the initial enabled state of the fuzzy value
        /// box is set here once.
        /// </summary>
        public VerifcationSettings()
        {
            this.InitializeComponent();
            this.nud_FuzzyValue.Enabled = this.cb_ExcludeFuzzyMatch.Checked;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Display only: the text box is read-only, so this value is written by code, not typed by
        /// the user.
        /// </summary>
        public string TermbaseName
        {
            get
            {
                return this.tb_termbaseName.Text;
            }
            set
            {
                this.tb_termbaseName.Text = value;
            }
        }
        public bool CheckNonUsage
        {
            get
            {
                return this.cb_CheckNonUsage.Checked;
            }
            set
            {
                this.cb_CheckNonUsage.Checked = value;
            }
        }
        /// <summary>
        /// Returns -1 when no item is selected; setting a value outside -1 to 2 makes the ComboBox
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public int CheckNonUsageSeverity
        {
            get
            {
                return this.sev_CheckNonUsage.SelectedIndex;
            }
            set
            {
                this.sev_CheckNonUsage.SelectedIndex = value;
            }
        }
        public bool CheckForbidden
        {
            get
            {
                return this.cb_CheckForbidden.Checked;
            }
            set
            {
                this.cb_CheckForbidden.Checked = value;
            }
        }
        /// <summary>
        /// Same index rules as CheckNonUsageSeverity, for the forbidden-term check.
        /// </summary>
        public int CheckForbiddenSeverity
        {
            get
            {
                return this.sev_CheckForbidden.SelectedIndex;
            }
            set
            {
                this.sev_CheckForbidden.SelectedIndex = value;
            }
        }

        /// <summary>
        /// The three exclusion flags and the locked-content flag each map to a single checkbox with
        /// no cross-checks between them.
        /// </summary>
        public bool ExcludePerfectMatch
        {
            get
            {
                return this.cb_ExcludePerfectMatch.Checked;
            }
            set
            {
                this.cb_ExcludePerfectMatch.Checked = value;
            }
        }
        public bool ExcludeExactMatch
        {
            get
            {
                return this.cb_ExcludeExactMatch.Checked;
            }
            set
            {
                this.cb_ExcludeExactMatch.Checked = value;
            }
        }
        public bool ExcludeFuzzyMatch
        {
            get
            {
                return this.cb_ExcludeFuzzyMatch.Checked;
            }
            set
            {
                this.cb_ExcludeFuzzyMatch.Checked = value;
            }
        }
        /// <summary>
        /// The decimal value is cast to int. Setting a value outside 30..99 makes NumericUpDown
        /// throw ArgumentOutOfRangeException, so stored settings must stay in that range.
        /// </summary>
        public int ExcludeFuzzyMatchValue
        {
            get
            {
                return (int)this.nud_FuzzyValue.Value;
            }
            set
            {
                this.nud_FuzzyValue.Value = value;
            }
        }
        public bool IgnoreLockedContent
        {
            get
            {
                return this.cb_IgnoreLockedContent.Checked;
            }
            set
            {
                this.cb_IgnoreLockedContent.Checked = value;
            }
        }

        #endregion

        private void cb_ExcludeFuzzyMatch_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the threshold box disabled unless the sender is a checked CheckBox.
            this.nud_FuzzyValue.Enabled = sender is CheckBox && ((CheckBox)sender).Checked;
        }

        #region Designer
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose; the base class disposes
            // the child controls.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VerifcationSettings));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_scope = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_scope = new System.Windows.Forms.TableLayoutPanel();
            this.cb_ExcludePerfectMatch = new System.Windows.Forms.CheckBox();
            this.cb_ExcludeExactMatch = new System.Windows.Forms.CheckBox();
            this.cb_ExcludeFuzzyMatch = new System.Windows.Forms.CheckBox();
            this.nud_FuzzyValue = new System.Windows.Forms.NumericUpDown();
            this.cb_IgnoreLockedContent = new System.Windows.Forms.CheckBox();
            this.label_termbaseName = new System.Windows.Forms.Label();
            this.tb_termbaseName = new System.Windows.Forms.TextBox();
            this.groupBox_criteria = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_criteria = new System.Windows.Forms.TableLayoutPanel();
            this.sev_CheckNonUsage = new System.Windows.Forms.ComboBox();
            this.cb_CheckNonUsage = new System.Windows.Forms.CheckBox();
            this.cb_CheckForbidden = new System.Windows.Forms.CheckBox();
            this.sev_CheckForbidden = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox_scope.SuspendLayout();
            this.tableLayoutPanel_scope.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_FuzzyValue)).BeginInit();
            this.groupBox_criteria.SuspendLayout();
            this.tableLayoutPanel_criteria.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox_scope, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label_termbaseName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tb_termbaseName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_criteria, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox_scope
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox_scope, 2);
            resources.ApplyResources(this.groupBox_scope, "groupBox_scope");
            this.groupBox_scope.Controls.Add(this.tableLayoutPanel_scope);
            this.groupBox_scope.Name = "groupBox_scope";
            this.groupBox_scope.TabStop = false;
            // 
            // tableLayoutPanel_scope
            // 
            resources.ApplyResources(this.tableLayoutPanel_scope, "tableLayoutPanel_scope");
            this.tableLayoutPanel_scope.Controls.Add(this.cb_ExcludePerfectMatch, 0, 0);
            this.tableLayoutPanel_scope.Controls.Add(this.cb_ExcludeExactMatch, 0, 1);
            this.tableLayoutPanel_scope.Controls.Add(this.cb_ExcludeFuzzyMatch, 0, 2);
            this.tableLayoutPanel_scope.Controls.Add(this.nud_FuzzyValue, 1, 2);
            this.tableLayoutPanel_scope.Controls.Add(this.cb_IgnoreLockedContent, 0, 3);
            this.tableLayoutPanel_scope.Name = "tableLayoutPanel_scope";
            // 
            // cb_ExcludePerfectMatch
            // 
            resources.ApplyResources(this.cb_ExcludePerfectMatch, "cb_ExcludePerfectMatch");
            this.cb_ExcludePerfectMatch.Name = "cb_ExcludePerfectMatch";
            this.cb_ExcludePerfectMatch.UseVisualStyleBackColor = true;
            // 
            // cb_ExcludeExactMatch
            // 
            resources.ApplyResources(this.cb_ExcludeExactMatch, "cb_ExcludeExactMatch");
            this.cb_ExcludeExactMatch.Name = "cb_ExcludeExactMatch";
            this.cb_ExcludeExactMatch.UseVisualStyleBackColor = true;
            // 
            // cb_ExcludeFuzzyMatch
            // 
            resources.ApplyResources(this.cb_ExcludeFuzzyMatch, "cb_ExcludeFuzzyMatch");
            this.cb_ExcludeFuzzyMatch.Name = "cb_ExcludeFuzzyMatch";
            this.cb_ExcludeFuzzyMatch.UseVisualStyleBackColor = true;
            this.cb_ExcludeFuzzyMatch.CheckedChanged += new System.EventHandler(this.cb_ExcludeFuzzyMatch_CheckedChanged);
            // 
            // nud_FuzzyValue
            // 
            resources.ApplyResources(this.nud_FuzzyValue, "nud_FuzzyValue");
            this.nud_FuzzyValue.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nud_FuzzyValue.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nud_FuzzyValue.Name = "nud_FuzzyValue";
            this.nud_FuzzyValue.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // cb_IgnoreLockedContent
            // 
            resources.ApplyResources(this.cb_IgnoreLockedContent, "cb_IgnoreLockedContent");
            this.cb_IgnoreLockedContent.Name = "cb_IgnoreLockedContent";
            this.cb_IgnoreLockedContent.UseVisualStyleBackColor = true;
            // 
            // label_termbaseName
            // 
            resources.ApplyResources(this.label_termbaseName, "label_termbaseName");
            this.label_termbaseName.Name = "label_termbaseName";
            // 
            // tb_termbaseName
            // 
            resources.ApplyResources(this.tb_termbaseName, "tb_termbaseName");
            this.tb_termbaseName.Name = "tb_termbaseName";
            this.tb_termbaseName.ReadOnly = true;
            // 
            // groupBox_criteria
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox_criteria, 2);
            resources.ApplyResources(this.groupBox_criteria, "groupBox_criteria");
            this.groupBox_criteria.Controls.Add(this.tableLayoutPanel_criteria);
            this.groupBox_criteria.Name = "groupBox_criteria";
            this.groupBox_criteria.TabStop = false;
            // 
            // tableLayoutPanel_criteria
            // 
            resources.ApplyResources(this.tableLayoutPanel_criteria, "tableLayoutPanel_criteria");
            this.tableLayoutPanel_criteria.Controls.Add(this.sev_CheckNonUsage, 1, 0);
            this.tableLayoutPanel_criteria.Controls.Add(this.cb_CheckNonUsage, 0, 0);
            this.tableLayoutPanel_criteria.Controls.Add(this.cb_CheckForbidden, 0, 1);
            this.tableLayoutPanel_criteria.Controls.Add(this.sev_CheckForbidden, 1, 1);
            this.tableLayoutPanel_criteria.Name = "tableLayoutPanel_criteria";
            // 
            // sev_CheckNonUsage
            // 
            this.sev_CheckNonUsage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sev_CheckNonUsage.FormattingEnabled = true;
            this.sev_CheckNonUsage.Items.AddRange(new object[] {
            resources.GetString("sev_CheckNonUsage.Items"),
            resources.GetString("sev_CheckNonUsage.Items1"),
            resources.GetString("sev_CheckNonUsage.Items2")});
            resources.ApplyResources(this.sev_CheckNonUsage, "sev_CheckNonUsage");
            this.sev_CheckNonUsage.Name = "sev_CheckNonUsage";
            // 
            // cb_CheckNonUsage
            // 
            resources.ApplyResources(this.cb_CheckNonUsage, "cb_CheckNonUsage");
            this.cb_CheckNonUsage.Name = "cb_CheckNonUsage";
            this.cb_CheckNonUsage.UseVisualStyleBackColor = true;
            // 
            // cb_CheckForbidden
            // 
            resources.ApplyResources(this.cb_CheckForbidden, "cb_CheckForbidden");
            this.cb_CheckForbidden.Name = "cb_CheckForbidden";
            this.cb_CheckForbidden.UseVisualStyleBackColor = true;
            // 
            // sev_CheckForbidden
            // 
            this.sev_CheckForbidden.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sev_CheckForbidden.FormattingEnabled = true;
            this.sev_CheckForbidden.Items.AddRange(new object[] {
            resources.GetString("sev_CheckForbidden.Items"),
            resources.GetString("sev_CheckForbidden.Items1"),
            resources.GetString("sev_CheckForbidden.Items2")});
            resources.ApplyResources(this.sev_CheckForbidden, "sev_CheckForbidden");
            this.sev_CheckForbidden.Name = "sev_CheckForbidden";
            // 
            // VerifcationSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "VerifcationSettings";
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox_scope.ResumeLayout(false);
            this.tableLayoutPanel_scope.ResumeLayout(false);
            this.tableLayoutPanel_scope.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_FuzzyValue)).EndInit();
            this.groupBox_criteria.ResumeLayout(false);
            this.tableLayoutPanel_criteria.ResumeLayout(false);
            this.tableLayoutPanel_criteria.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label_termbaseName;
        private System.Windows.Forms.TextBox tb_termbaseName;
        private System.Windows.Forms.GroupBox groupBox_criteria;
        private System.Windows.Forms.GroupBox groupBox_scope;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_criteria;
        private System.Windows.Forms.CheckBox cb_CheckNonUsage;
        private System.Windows.Forms.ComboBox sev_CheckNonUsage;
        private System.Windows.Forms.CheckBox cb_CheckForbidden;
        private System.Windows.Forms.ComboBox sev_CheckForbidden;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_scope;
        private System.Windows.Forms.CheckBox cb_ExcludePerfectMatch;
        private System.Windows.Forms.CheckBox cb_ExcludeFuzzyMatch;
        /// <summary>
        /// Threshold for the fuzzy exclusion; its limits and default are set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nud_FuzzyValue;
        private System.Windows.Forms.CheckBox cb_IgnoreLockedContent;
        private System.Windows.Forms.CheckBox cb_ExcludeExactMatch;
        #endregion
    }
}
