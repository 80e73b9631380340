namespace VideoFinderLite2010
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.buttonKey = new System.Windows.Forms.Button();
            this.buttonKeys = new System.Windows.Forms.Button();
            this.buttonSource = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.folderBrowserDialog2 = new System.Windows.Forms.FolderBrowserDialog();
            // buttons
            this.buttonKey.Location = new System.Drawing.Point(12, 12);
            this.buttonKey.Size = new System.Drawing.Size(100, 25);
            this.buttonKey.Text = "Key Image";
            this.buttonKey.Click += new System.EventHandler(this.buttonKey_Click);
            this.buttonKeys.Location = new System.Drawing.Point(118, 12);
            this.buttonKeys.Size = new System.Drawing.Size(100, 25);
            this.buttonKeys.Text = "Key Videos";
            this.buttonKeys.Click += new System.EventHandler(this.buttonKeys_Click);
            this.buttonSource.Location = new System.Drawing.Point(224, 12);
            this.buttonSource.Size = new System.Drawing.Size(100, 25);
            this.buttonSource.Text = "Search Folder";
            this.buttonSource.Click += new System.EventHandler(this.buttonSource_Click);
            this.buttonSearch.Location = new System.Drawing.Point(330, 12);
            this.buttonSearch.Size = new System.Drawing.Size(100, 25);
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // text boxes: key and search folder
            this.textBox1.Location = new System.Drawing.Point(12, 43);
            this.textBox1.Size = new System.Drawing.Size(380, 20);
            this.textBox2.Location = new System.Drawing.Point(398, 43);
            this.textBox2.Size = new System.Drawing.Size(380, 20);
            // pictures: key, source, result, match
            this.pictureBox1.Location = new System.Drawing.Point(12, 69);
            this.pictureBox1.Size = new System.Drawing.Size(188, 150);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.Location = new System.Drawing.Point(206, 69);
            this.pictureBox2.Size = new System.Drawing.Size(188, 150);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.Location = new System.Drawing.Point(400, 69);
            this.pictureBox3.Size = new System.Drawing.Size(188, 150);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.Location = new System.Drawing.Point(594, 69);
            this.pictureBox4.Size = new System.Drawing.Size(188, 150);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // richTextBox1
            this.richTextBox1.Location = new System.Drawing.Point(12, 225);
            this.richTextBox1.Size = new System.Drawing.Size(770, 250);
            // statusStrip1
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            // MainForm
            this.ClientSize = new System.Drawing.Size(794, 505);
            this.Controls.Add(this.buttonKey);
            this.Controls.Add(this.buttonKeys);
            this.Controls.Add(this.buttonSource);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.statusStrip1);
            this.Text = "VideoFinderLite2010";
        }

        private System.Windows.Forms.Button buttonKey;
        private System.Windows.Forms.Button buttonKeys;
        private System.Windows.Forms.Button buttonSource;
        private System.Windows.Forms.Button buttonSearch;
        internal System.Windows.Forms.TextBox textBox1;
        internal System.Windows.Forms.TextBox textBox2;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.PictureBox pictureBox2;
        internal System.Windows.Forms.PictureBox pictureBox3;
        internal System.Windows.Forms.PictureBox pictureBox4;
        internal System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        internal System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        internal System.Windows.Forms.FolderBrowserDialog folderBrowserDialog2;
    }
}
