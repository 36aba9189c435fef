using System.Windows.Forms;
namespace DiscScanner
{
    partial class FormTerminalIDs
    {

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTerminalIDs));
			buttonOk = new System.Windows.Forms.Button();
			listViewTerminalIDs = new System.Windows.Forms.ListView();
			columnHeaderSelect = new System.Windows.Forms.ColumnHeader();
			columnHeaderComment = new System.Windows.Forms.ColumnHeader();
			columnHeaderTerminalID = new System.Windows.Forms.ColumnHeader();
			columnHeaderRawDiscCount = new System.Windows.Forms.ColumnHeader();
			columnHeaderLocalDiscCount = new System.Windows.Forms.ColumnHeader();
			buttonAdd = new System.Windows.Forms.Button();
			buttonDelete = new System.Windows.Forms.Button();
			buttonSelect = new System.Windows.Forms.Button();
			buttonModify = new System.Windows.Forms.Button();
			SuspendLayout ();
			// 
			// buttonOk
			// 
			buttonOk.AccessibleDescription = null;
			buttonOk.AccessibleName = null;
			resources.ApplyResources (buttonOk, "buttonOk");
			buttonOk.BackgroundImage = null;
			buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonOk.Font = null;
			buttonOk.Name = "buttonOk";
			buttonOk.UseVisualStyleBackColor = true;
			// 
			// listViewTerminalIDs
			// 
			listViewTerminalIDs.AccessibleDescription = null;
			listViewTerminalIDs.AccessibleName = null;
			resources.ApplyResources (listViewTerminalIDs, "listViewTerminalIDs");
			listViewTerminalIDs.BackgroundImage = null;
			listViewTerminalIDs.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSelect,
            this.columnHeaderComment,
            this.columnHeaderTerminalID,
            this.columnHeaderRawDiscCount,
            this.columnHeaderLocalDiscCount});
			listViewTerminalIDs.ForeColor = System.Drawing.Color.RoyalBlue;
			listViewTerminalIDs.FullRowSelect = true;
			listViewTerminalIDs.GridLines = true;
			listViewTerminalIDs.HideSelection = false;
			listViewTerminalIDs.MultiSelect = false;
			listViewTerminalIDs.Name = "listViewTerminalIDs";
			listViewTerminalIDs.UseCompatibleStateImageBehavior = false;
			listViewTerminalIDs.View = System.Windows.Forms.View.Details;
			listViewTerminalIDs.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewTerminalIDs_MouseDoubleClick);
			listViewTerminalIDs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewTerminalIDs_ColumnClick);
			// 
			// columnHeaderSelect
			// 
			resources.ApplyResources (columnHeaderSelect, "columnHeaderSelect");
			// 
			// columnHeaderComment
			// 
			resources.ApplyResources (columnHeaderComment, "columnHeaderComment");
			// 
			// columnHeaderTerminalID
			// 
			resources.ApplyResources (columnHeaderTerminalID, "columnHeaderTerminalID");
			// 
			// columnHeaderRawDiscCount
			// 
			resources.ApplyResources (columnHeaderRawDiscCount, "columnHeaderRawDiscCount");
			// 
			// columnHeaderLocalDiscCount
			// 
			resources.ApplyResources (columnHeaderLocalDiscCount, "columnHeaderLocalDiscCount");
			// 
			// buttonAdd
			// 
			buttonAdd.AccessibleDescription = null;
			buttonAdd.AccessibleName = null;
			resources.ApplyResources (buttonAdd, "buttonAdd");
			buttonAdd.BackgroundImage = null;
			buttonAdd.Font = null;
			buttonAdd.Name = "buttonAdd";
			buttonAdd.UseVisualStyleBackColor = true;
			buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			buttonDelete.AccessibleDescription = null;
			buttonDelete.AccessibleName = null;
			resources.ApplyResources (buttonDelete, "buttonDelete");
			buttonDelete.BackgroundImage = null;
			buttonDelete.Font = null;
			buttonDelete.Name = "buttonDelete";
			buttonDelete.UseVisualStyleBackColor = true;
			buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonSelect
			// 
			buttonSelect.AccessibleDescription = null;
			buttonSelect.AccessibleName = null;
			resources.ApplyResources (buttonSelect, "buttonSelect");
			buttonSelect.BackgroundImage = null;
			buttonSelect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonSelect.Font = null;
			buttonSelect.Name = "buttonSelect";
			buttonSelect.UseVisualStyleBackColor = true;
			buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// buttonModify
			// 
			buttonModify.AccessibleDescription = null;
			buttonModify.AccessibleName = null;
			resources.ApplyResources (buttonModify, "buttonModify");
			buttonModify.BackgroundImage = null;
			buttonModify.Font = null;
			buttonModify.Name = "buttonModify";
			buttonModify.UseVisualStyleBackColor = true;
			buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			// 
			// FormTerminalIDs
			// 
			AcceptButton = buttonOk;
			AccessibleDescription = null;
			AccessibleName = null;
			resources.ApplyResources (this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackgroundImage = null;
			CancelButton = buttonOk;
			Controls.Add (buttonModify);
			Controls.Add (buttonSelect);
			Controls.Add (buttonDelete);
			Controls.Add (buttonAdd);
			Controls.Add (listViewTerminalIDs);
			Controls.Add (buttonOk);
			Font = null;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormTerminalIDs";
			ShowInTaskbar = false;
			Load += new System.EventHandler(FormTerminalIDs_Load);
			ResumeLayout (false);
		}
        #endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.ListView listViewTerminalIDs;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.Button buttonModify;
		private System.Windows.Forms.ColumnHeader columnHeaderComment;
		private System.Windows.Forms.ColumnHeader columnHeaderTerminalID;
		private System.Windows.Forms.ColumnHeader columnHeaderRawDiscCount;
		private System.Windows.Forms.ColumnHeader columnHeaderSelect;
		private System.Windows.Forms.ColumnHeader columnHeaderLocalDiscCount;
	}
}
