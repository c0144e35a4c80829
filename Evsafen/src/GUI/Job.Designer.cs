namespace Evsafen.GUI
{
    partial class Job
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
            this.pbJobProgress = new System.Windows.Forms.ProgressBar();
            this.txtTaskInfo = new System.Windows.Forms.TextBox();
            this.txtPercent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pbJobProgress
            // 
            this.pbJobProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pbJobProgress.Location = new System.Drawing.Point(3, 3);
            this.pbJobProgress.Name = "pbJobProgress";
            this.pbJobProgress.Size = new System.Drawing.Size(316, 23);
            this.pbJobProgress.TabIndex = 0;
            // 
            // txtTaskInfo
            // 
            this.txtTaskInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaskInfo.Location = new System.Drawing.Point(3, 46);
            this.txtTaskInfo.Multiline = true;
            this.txtTaskInfo.Name = "txtTaskInfo";
            this.txtTaskInfo.ReadOnly = true;
            this.txtTaskInfo.Size = new System.Drawing.Size(358, 146);
            this.txtTaskInfo.TabIndex = 1;
            this.txtTaskInfo.WordWrap = false;
            // 
            // txtPercent
            // 
            this.txtPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPercent.Location = new System.Drawing.Point(325, 3);
            this.txtPercent.Name = "txtPercent";
            this.txtPercent.Size = new System.Drawing.Size(36, 23);
            this.txtPercent.TabIndex = 2;
            // 
            // Job
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtPercent);
            this.Controls.Add(this.txtTaskInfo);
            this.Controls.Add(this.pbJobProgress);
            this.Name = "Job";
            this.Size = new System.Drawing.Size(364, 195);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar pbJobProgress;
        private System.Windows.Forms.TextBox txtTaskInfo;
        private System.Windows.Forms.Label txtPercent;
    }
}
