/*
 * A small modal dialog that takes one file: dropped on it, or chosen with a file dialog that uses
 * the filter given to the constructor. FileName seeds the file dialog (a folder followed by a
 * separator opens that folder) and holds the chosen file afterwards; ShowDialog returns OK once a
 * file is chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DentoriKun
{
    public class DragDropSite : Form
    {
        private IContainer components;
        private Label label1;
        private GradationPushButton btnSelect;
        private GradationPushButton btnCancel;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// filterIndex picks which filter entry is shown first, counting from 1, as OpenFileDialog
        /// does.
        /// </summary>
        public DragDropSite(string filter, int filterIndex)
        {
            InitializeComponent();
            openFileDialog1.Filter = filter;
            openFileDialog1.FilterIndex = filterIndex;
        }

        public string FileName { get; set; }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(FileName))
            {
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(FileName);
                openFileDialog1.FileName = Path.GetFileName(FileName);
            }
            // Setting DialogResult on a modal form closes it. If the file dialog is cancelled,
            // FileName and this form stay as they were.
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                FileName = openFileDialog1.FileName;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>The dropped file, when exactly one existing file is dropped; otherwise null.</summary>
        private static string DroppedFile(IDataObject data)
        {
            string[] files = data.GetData(DataFormats.FileDrop) as string[];
            // Several files, a folder, or data that is not a file list all give null, since a
            // folder fails File.Exists.
            return (files != null && files.Length == 1 && File.Exists(files[0])) ? files[0] : null;
        }

        private void DragDropSite_DragEnter(object sender, DragEventArgs e)
        {
            // Windows Forms raises DragDrop only when DragEnter chose an effect other than None,
            // so refused drops never reach the handler below.
            e.Effect = DroppedFile(e.Data) != null ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void DragDropSite_DragDrop(object sender, DragEventArgs e)
        {
            // The data is checked again on drop, because the file may have gone since DragEnter.
            string file = DroppedFile(e.Data);
            if (file != null)
            {
                FileName = file;
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both label1 and the form allow drops and share the two handlers. The label covers most
        /// of the form and would otherwise take the drop away from it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.btnSelect = new GradationPushButton();
            this.btnCancel = new GradationPushButton();
            this.openFileDialog1 = new OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AllowDrop = true;
            this.label1.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(420, 90);
            this.label1.TabIndex = 0;
            this.label1.Text = "インポートするファイルをここにドロップするか、\r\n「ファイルを選択」で選んでください。";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.DragDrop += new DragEventHandler(this.DragDropSite_DragDrop);
            this.label1.DragEnter += new DragEventHandler(this.DragDropSite_DragEnter);
            // 
            // btnSelect
            // 
            this.btnSelect.BorderColor = Color.LightCyan;
            this.btnSelect.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnSelect.DisplayBorder = false;
            this.btnSelect.Font = new Font("メイリオ", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnSelect.GradationRate = 60;
            this.btnSelect.Location = new Point(72, 125);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Radius = 8;
            this.btnSelect.Size = new Size(150, 37);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "ファイルを選択";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.LightCyan;
            this.btnCancel.ButtonForeColor = Color.Silver;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.DisplayBorder = false;
            this.btnCancel.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.GradationRate = 80;
            this.btnCancel.Location = new Point(246, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new Size(150, 37);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DragDropSite
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(468, 185);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DragDropSite";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "インポート";
            this.DragDrop += new DragEventHandler(this.DragDropSite_DragDrop);
            this.DragEnter += new DragEventHandler(this.DragDropSite_DragEnter);
            this.ResumeLayout(false);
        }
    }
}
