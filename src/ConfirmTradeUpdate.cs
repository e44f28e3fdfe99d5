/*
 * Shows the stored values of a trade beside the entered ones before an edit is stored, made like
 * ConfirmNewData. Each button carries a DialogResult, OK for 実行 and Cancel for キャンセル, and no
 * click handler is attached. Of each pair of long text boxes the one with more lines goes to
 * ControlMover.ResizeTextbox, and its partner then takes the same height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class ConfirmTradeUpdate : Form
    {
        private IContainer components;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label5;

        private Label label6;

        private Label label7;

        private Label oldType;

        private Label newType;

        private NoWordwrapMultilineTextBox oldSubject;

        private NoWordwrapMultilineTextBox newSubject;

        private NoWordwrapMultilineTextBox oldClient;

        private NoWordwrapMultilineTextBox newClient;

        private NoWordwrapMultilineTextBox oldDescription;

        private NoWordwrapMultilineTextBox newDescription;

        private GradationPushButton btnCancel;

        private GradationPushButton btnRegist;

        public ConfirmTradeUpdate(string oldSubject, string oldClient, string oldType, string oldDescription,
            string newSubject, string newClient, string newType, string newDescription)
        {
            // The designer's controls must exist before their Text is set, and the text must be in
            // place before the line counts below are read.
            InitializeComponent();
            this.oldSubject.Text = oldSubject;
            this.oldClient.Text = oldClient;
            this.oldType.Text = oldType;
            this.oldDescription.Text = oldDescription;
            this.newSubject.Text = newSubject;
            this.newClient.Text = newClient;
            this.newType.Text = newType;
            this.newDescription.Text = newDescription;
            // The two arrays pair by index, so olds[i] and news[i] are the two sides of one row.
            // The type labels are left out because only text boxes are resized.
            TextBox[] olds = { this.oldSubject, this.oldClient, this.oldDescription };
            TextBox[] news = { this.newSubject, this.newClient, this.newDescription };
            List<TextBox> taller = new List<TextBox>();
            for (int i = 0; i < olds.Length; i++)
            {
                // The box whose last character sits on the higher line is the taller one, and a
                // tie goes to the old side. For example, a one-line old description and a
                // three-line new one pick the new box.
                taller.Add(LastLine(olds[i]) >= LastLine(news[i]) ? olds[i] : news[i]);
            }
            ControlMover.ResizeTextbox(this, taller);
            for (int i = 0; i < olds.Length; i++)
            {
                // Each pair shares one Top, so ResizeTextbox never moved the partner and has
                // already shifted what lies below by the taller box's growth. Matching heights
                // keeps the row level without moving anything else.
                olds[i].Height = news[i].Height = Math.Max(olds[i].Height, news[i].Height);
            }
        }

        /// <summary>
        /// Returns the line of the last character, or of character 0 when the text is empty. Both
        /// sides of a pair are measured the same way, so the base a platform counts lines from
        /// cannot change which side wins.
        /// </summary>
        private static int LastLine(TextBox box)
        {
            return box.GetLineFromCharIndex(Math.Max(0, box.TextLength - 1));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmTradeUpdate));
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            oldSubject = new NoWordwrapMultilineTextBox();
            newSubject = new NoWordwrapMultilineTextBox();
            label5 = new Label();
            oldClient = new NoWordwrapMultilineTextBox();
            newClient = new NoWordwrapMultilineTextBox();
            label6 = new Label();
            oldType = new Label();
            newType = new Label();
            label7 = new Label();
            oldDescription = new NoWordwrapMultilineTextBox();
            newDescription = new NoWordwrapMultilineTextBox();
            btnCancel = new GradationPushButton();
            btnRegist = new GradationPushButton();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Font = new Font("メイリオ", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label1.Location = new Point(52, 22);
            label1.Name = "label1";
            label1.Size = new Size(278, 28);
            label1.TabIndex = 0;
            label1.Text = "以下の内容で更新しますか？";
            label2.AutoSize = true;
            label2.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label2.ForeColor = Color.Gray;
            label2.Location = new Point(165, 66);
            label2.Name = "label2";
            label2.Size = new Size(58, 24);
            label2.TabIndex = 1;
            label2.Text = "変更前";
            label3.AutoSize = true;
            label3.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label3.ForeColor = Color.MediumVioletRed;
            label3.Location = new Point(505, 66);
            label3.Name = "label3";
            label3.Size = new Size(58, 24);
            label3.TabIndex = 2;
            label3.Text = "変更後";
            label4.AutoSize = true;
            label4.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label4.Location = new Point(63, 101);
            label4.Name = "label4";
            label4.Size = new Size(96, 24);
            label4.TabIndex = 3;
            label4.Text = "取引件名：";
            oldSubject.BackColor = SystemColors.Control;
            oldSubject.BorderStyle = BorderStyle.None;
            oldSubject.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            oldSubject.Location = new Point(169, 99);
            oldSubject.Multiline = true;
            oldSubject.Name = "oldSubject";
            oldSubject.ReadOnly = true;
            oldSubject.Size = new Size(320, 26);
            oldSubject.TabIndex = 4;
            oldSubject.TabStop = false;
            newSubject.BackColor = SystemColors.Control;
            newSubject.BorderStyle = BorderStyle.None;
            newSubject.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            newSubject.Location = new Point(509, 99);
            newSubject.Multiline = true;
            newSubject.Name = "newSubject";
            newSubject.ReadOnly = true;
            newSubject.Size = new Size(320, 26);
            newSubject.TabIndex = 5;
            newSubject.TabStop = false;
            label5.AutoSize = true;
            label5.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label5.Location = new Point(82, 141);
            label5.Name = "label5";
            label5.Size = new Size(77, 24);
            label5.TabIndex = 6;
            label5.Text = "取引先：";
            oldClient.BackColor = SystemColors.Control;
            oldClient.BorderStyle = BorderStyle.None;
            oldClient.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            oldClient.Location = new Point(169, 139);
            oldClient.Multiline = true;
            oldClient.Name = "oldClient";
            oldClient.ReadOnly = true;
            oldClient.Size = new Size(320, 26);
            oldClient.TabIndex = 7;
            oldClient.TabStop = false;
            newClient.BackColor = SystemColors.Control;
            newClient.BorderStyle = BorderStyle.None;
            newClient.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            newClient.Location = new Point(509, 139);
            newClient.Multiline = true;
            newClient.Name = "newClient";
            newClient.ReadOnly = true;
            newClient.Size = new Size(320, 26);
            newClient.TabIndex = 8;
            newClient.TabStop = false;
            label6.AutoSize = true;
            label6.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label6.Location = new Point(63, 182);
            label6.Name = "label6";
            label6.Size = new Size(96, 24);
            label6.TabIndex = 9;
            label6.Text = "売買区分：";
            oldType.AutoSize = true;
            oldType.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            oldType.Location = new Point(165, 182);
            oldType.Name = "oldType";
            oldType.Size = new Size(42, 24);
            oldType.TabIndex = 10;
            oldType.Text = "売上";
            newType.AutoSize = true;
            newType.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            newType.Location = new Point(505, 182);
            newType.Name = "newType";
            newType.Size = new Size(42, 24);
            newType.TabIndex = 11;
            newType.Text = "売上";
            label7.AutoSize = true;
            label7.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label7.Location = new Point(101, 221);
            label7.Name = "label7";
            label7.Size = new Size(58, 24);
            label7.TabIndex = 12;
            label7.Text = "備考：";
            oldDescription.BackColor = SystemColors.Control;
            oldDescription.BorderStyle = BorderStyle.None;
            oldDescription.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            oldDescription.Location = new Point(169, 219);
            oldDescription.Multiline = true;
            oldDescription.Name = "oldDescription";
            oldDescription.ReadOnly = true;
            oldDescription.Size = new Size(320, 26);
            oldDescription.TabIndex = 13;
            oldDescription.TabStop = false;
            newDescription.BackColor = SystemColors.Control;
            newDescription.BorderStyle = BorderStyle.None;
            newDescription.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            newDescription.Location = new Point(509, 219);
            newDescription.Multiline = true;
            newDescription.Name = "newDescription";
            newDescription.ReadOnly = true;
            newDescription.Size = new Size(320, 26);
            newDescription.TabIndex = 14;
            newDescription.TabStop = false;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.BorderColor = Color.LightCyan;
            btnCancel.ButtonForeColor = Color.Silver;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.DisplayBorder = false;
            btnCancel.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnCancel.GradationRate = 80;
            btnCancel.Location = new Point(440, 300);
            btnCancel.Name = "btnCancel";
            btnCancel.Radius = 8;
            btnCancel.Size = new Size(140, 34);
            btnCancel.TabIndex = 16;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            btnRegist.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRegist.BorderColor = Color.LightCyan;
            btnRegist.ButtonForeColor = Color.FromArgb(192, 0, 192);
            btnRegist.DialogResult = DialogResult.OK;
            btnRegist.DisplayBorder = false;
            btnRegist.Font = new Font("メイリオ", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            btnRegist.GradationRate = 60;
            btnRegist.Location = new Point(261, 300);
            btnRegist.Name = "btnRegist";
            btnRegist.Radius = 8;
            btnRegist.Size = new Size(140, 34);
            btnRegist.TabIndex = 15;
            btnRegist.Text = "実行";
            btnRegist.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(841, 346);
            Controls.Add(newDescription);
            Controls.Add(oldDescription);
            Controls.Add(newClient);
            Controls.Add(oldClient);
            Controls.Add(newSubject);
            Controls.Add(oldSubject);
            Controls.Add(btnCancel);
            Controls.Add(btnRegist);
            Controls.Add(label7);
            Controls.Add(newType);
            Controls.Add(oldType);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmTradeUpdate";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "取引更新の確認";
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
