using System.Windows.Forms;

namespace HowDoISamples
{
    public partial class Samples
    {
        private Label lblSegmentCount;
        private ListBox lstSegments;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblSegmentCount = new System.Windows.Forms.Label();
            this.lstSegments = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lblSegmentCount
            // 
            this.lblSegmentCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSegmentCount.Name = "lblSegmentCount";
            this.lblSegmentCount.Size = new System.Drawing.Size(560, 23);
            this.lblSegmentCount.TabIndex = 0;
            // 
            // lstSegments
            // 
            this.lstSegments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSegments.Name = "lstSegments";
            this.lstSegments.TabIndex = 1;
            // 
            // Samples
            // 
            this.ClientSize = new System.Drawing.Size(560, 300);
            this.Controls.Add(this.lstSegments);
            this.Controls.Add(this.lblSegmentCount);
            this.Name = "Samples";
            this.Text = "Custom Routing Source";
            this.Load += new System.EventHandler(this.Samples_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
