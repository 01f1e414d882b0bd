namespace VelveTia.EvraTix
{
    partial class FrmUserExist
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstUserExist = new System.Windows.Forms.ListView();
            this.colSeq = new System.Windows.Forms.ColumnHeader();
            this.colUsername = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lstUserExist
            // 
            this.lstUserExist.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lstUserExist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSeq,
            this.colUsername});
            this.lstUserExist.GridLines = true;
            this.lstUserExist.Location = new System.Drawing.Point(14, 13);
            this.lstUserExist.Name = "lstUserExist";
            this.lstUserExist.Size = new System.Drawing.Size(443, 306);
            this.lstUserExist.TabIndex = 0;
            this.lstUserExist.UseCompatibleStateImageBehavior = false;
            this.lstUserExist.View = System.Windows.Forms.View.Details;
            // 
            // colSeq
            // 
            this.colSeq.Text = "Seq";
            // 
            // colUsername
            // 
            this.colUsername.Text = "Username";
            this.colUsername.Width = 182;
            // 
            // FrmUserExist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 333);
            this.ControlBox = false;
            this.Controls.Add(this.lstUserExist);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUserExist";
            this.Text = "User is above this list";
            this.Load += new System.EventHandler(this.FrmUserExist_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lstUserExist;
        private System.Windows.Forms.ColumnHeader colSeq;
        private System.Windows.Forms.ColumnHeader colUsername;
    }
}
