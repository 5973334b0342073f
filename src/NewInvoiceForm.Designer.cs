namespace BrisaLix
{
    partial class NewInvoiceForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewInvoiceForm));
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.txtBillToAddress = new System.Windows.Forms.TextBox();
            this.dpDate = new System.Windows.Forms.DateTimePicker();
            this.txtJobNo = new System.Windows.Forms.TextBox();
            this.txtSubTotal = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblBillTo = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblJobNo = new System.Windows.Forms.Label();
            this.lblSubTotal = new System.Windows.Forms.Label();
            this.cbBillTo = new System.Windows.Forms.ComboBox();
            this.dgvItemFields = new System.Windows.Forms.DataGridView();
            this.btnSavePrint = new System.Windows.Forms.Button();
            this.btnSaveEmail = new System.Windows.Forms.Button();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.lblSubTotalLessDiscount = new System.Windows.Forms.Label();
            this.txtSubTotalLessDiscount = new System.Windows.Forms.TextBox();
            this.lblTaxRate = new System.Windows.Forms.Label();
            this.txtTaxRate = new System.Windows.Forms.TextBox();
            this.lblTaxRatePerct = new System.Windows.Forms.Label();
            this.lblTotalTax = new System.Windows.Forms.Label();
            this.txtTotalTax = new System.Windows.Forms.TextBox();
            this.lblShipping = new System.Windows.Forms.Label();
            this.txtShipping = new System.Windows.Forms.TextBox();
            this.lblBalance = new System.Windows.Forms.Label();
            this.txtBalance = new System.Windows.Forms.TextBox();
            this.lblBiller = new System.Windows.Forms.Label();
            this.txtBillerAddress = new System.Windows.Forms.TextBox();
            this.txtTerms = new System.Windows.Forms.TextBox();
            this.lblTerms = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemFields)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.Location = new System.Drawing.Point(656, 26);
            this.pbLogo.MaximumSize = new System.Drawing.Size(120, 80);
            this.pbLogo.MinimumSize = new System.Drawing.Size(120, 80);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(120, 80);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            // 
            // txtBillToAddress
            // 
            this.txtBillToAddress.AcceptsReturn = true;
            this.txtBillToAddress.Location = new System.Drawing.Point(50, 126);
            this.txtBillToAddress.Multiline = true;
            this.txtBillToAddress.Name = "txtBillToAddress";
            this.txtBillToAddress.ReadOnly = true;
            this.txtBillToAddress.Size = new System.Drawing.Size(273, 64);
            this.txtBillToAddress.TabIndex = 4;
            // 
            // dpDate
            // 
            this.dpDate.CustomFormat = "dd/MM/yyyy";
            this.dpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpDate.Location = new System.Drawing.Point(544, 56);
            this.dpDate.Name = "dpDate";
            this.dpDate.Size = new System.Drawing.Size(104, 20);
            this.dpDate.TabIndex = 6;
            // 
            // txtJobNo
            // 
            this.txtJobNo.Location = new System.Drawing.Point(544, 26);
            this.txtJobNo.Name = "txtJobNo";
            this.txtJobNo.ReadOnly = true;
            this.txtJobNo.Size = new System.Drawing.Size(104, 20);
            this.txtJobNo.TabIndex = 5;
            // 
            // txtSubTotal
            // 
            this.txtSubTotal.Location = new System.Drawing.Point(690, 467);
            this.txtSubTotal.Name = "txtSubTotal";
            this.txtSubTotal.ReadOnly = true;
            this.txtSubTotal.Size = new System.Drawing.Size(88, 20);
            this.txtSubTotal.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(265, 675);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 38);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // lblBillTo
            // 
            this.lblBillTo.Location = new System.Drawing.Point(12, 102);
            this.lblBillTo.Name = "lblBillTo";
            this.lblBillTo.Size = new System.Drawing.Size(112, 16);
            this.lblBillTo.TabIndex = 25;
            this.lblBillTo.Text = "Bill To:";
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(485, 62);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(51, 16);
            this.lblDate.TabIndex = 26;
            this.lblDate.Text = "DATE:";
            // 
            // lblJobNo
            // 
            this.lblJobNo.Location = new System.Drawing.Point(485, 30);
            this.lblJobNo.Name = "lblJobNo";
            this.lblJobNo.Size = new System.Drawing.Size(51, 16);
            this.lblJobNo.TabIndex = 27;
            this.lblJobNo.Text = "NO #:";
            // 
            // lblSubTotal
            // 
            this.lblSubTotal.Location = new System.Drawing.Point(526, 471);
            this.lblSubTotal.Name = "lblSubTotal";
            this.lblSubTotal.Size = new System.Drawing.Size(158, 16);
            this.lblSubTotal.TabIndex = 28;
            this.lblSubTotal.Text = "SUBTOTAL";
            this.lblSubTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbBillTo
            // 
            this.cbBillTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBillTo.FormattingEnabled = true;
            this.cbBillTo.Location = new System.Drawing.Point(50, 99);
            this.cbBillTo.Name = "cbBillTo";
            this.cbBillTo.Size = new System.Drawing.Size(273, 21);
            this.cbBillTo.TabIndex = 3;
            // 
            // dgvItemFields
            // 
            this.dgvItemFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItemFields.Location = new System.Drawing.Point(16, 196);
            this.dgvItemFields.Name = "dgvItemFields";
            this.dgvItemFields.Size = new System.Drawing.Size(760, 268);
            this.dgvItemFields.TabIndex = 7;
            // 
            // btnSavePrint
            // 
            this.btnSavePrint.Location = new System.Drawing.Point(357, 675);
            this.btnSavePrint.Name = "btnSavePrint";
            this.btnSavePrint.Size = new System.Drawing.Size(86, 38);
            this.btnSavePrint.TabIndex = 17;
            this.btnSavePrint.Text = "Save && Print";
            this.btnSavePrint.Click += new System.EventHandler(this.btnSavePrint_Click);
            // 
            // btnSaveEmail
            // 
            this.btnSaveEmail.Location = new System.Drawing.Point(449, 675);
            this.btnSaveEmail.Name = "btnSaveEmail";
            this.btnSaveEmail.Size = new System.Drawing.Size(86, 38);
            this.btnSaveEmail.TabIndex = 18;
            this.btnSaveEmail.Text = "Save && Email";
            this.btnSaveEmail.Click += new System.EventHandler(this.btnSaveEmail_Click);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(832, 738);
            this.webBrowser.TabIndex = 3;
            this.webBrowser.Visible = false;
            // 
            // lblDiscount
            // 
            this.lblDiscount.Location = new System.Drawing.Point(526, 499);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(158, 16);
            this.lblDiscount.TabIndex = 34;
            this.lblDiscount.Text = "DISCOUNT";
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(690, 495);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(88, 20);
            this.txtDiscount.TabIndex = 10;
            this.txtDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDecimal_KeyPress);
            this.txtDiscount.Leave += new System.EventHandler(this.txtDecimal_Leave);
            // 
            // lblSubTotalLessDiscount
            // 
            this.lblSubTotalLessDiscount.Location = new System.Drawing.Point(526, 528);
            this.lblSubTotalLessDiscount.Name = "lblSubTotalLessDiscount";
            this.lblSubTotalLessDiscount.Size = new System.Drawing.Size(158, 16);
            this.lblSubTotalLessDiscount.TabIndex = 36;
            this.lblSubTotalLessDiscount.Text = "SUBTOTAL LESS DISCOUNT";
            this.lblSubTotalLessDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSubTotalLessDiscount
            // 
            this.txtSubTotalLessDiscount.Location = new System.Drawing.Point(690, 524);
            this.txtSubTotalLessDiscount.Name = "txtSubTotalLessDiscount";
            this.txtSubTotalLessDiscount.ReadOnly = true;
            this.txtSubTotalLessDiscount.Size = new System.Drawing.Size(88, 20);
            this.txtSubTotalLessDiscount.TabIndex = 11;
            // 
            // lblTaxRate
            // 
            this.lblTaxRate.Location = new System.Drawing.Point(526, 558);
            this.lblTaxRate.Name = "lblTaxRate";
            this.lblTaxRate.Size = new System.Drawing.Size(158, 16);
            this.lblTaxRate.TabIndex = 38;
            this.lblTaxRate.Text = "TAX RATE";
            this.lblTaxRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTaxRate
            // 
            this.txtTaxRate.Location = new System.Drawing.Point(690, 554);
            this.txtTaxRate.Name = "txtTaxRate";
            this.txtTaxRate.Size = new System.Drawing.Size(88, 20);
            this.txtTaxRate.TabIndex = 12;
            this.txtTaxRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPercentage_KeyPress);
            this.txtTaxRate.Leave += new System.EventHandler(this.txtDecimal_Leave);
            // 
            // lblTaxRatePerct
            // 
            this.lblTaxRatePerct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxRatePerct.Location = new System.Drawing.Point(784, 558);
            this.lblTaxRatePerct.Name = "lblTaxRatePerct";
            this.lblTaxRatePerct.Size = new System.Drawing.Size(20, 16);
            this.lblTaxRatePerct.TabIndex = 39;
            this.lblTaxRatePerct.Text = "%";
            this.lblTaxRatePerct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalTax
            // 
            this.lblTotalTax.Location = new System.Drawing.Point(526, 587);
            this.lblTotalTax.Name = "lblTotalTax";
            this.lblTotalTax.Size = new System.Drawing.Size(158, 16);
            this.lblTotalTax.TabIndex = 41;
            this.lblTotalTax.Text = "TOTAL TAX";
            this.lblTotalTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalTax
            // 
            this.txtTotalTax.Location = new System.Drawing.Point(690, 583);
            this.txtTotalTax.Name = "txtTotalTax";
            this.txtTotalTax.ReadOnly = true;
            this.txtTotalTax.Size = new System.Drawing.Size(88, 20);
            this.txtTotalTax.TabIndex = 13;
            // 
            // lblShipping
            // 
            this.lblShipping.Location = new System.Drawing.Point(526, 617);
            this.lblShipping.Name = "lblShipping";
            this.lblShipping.Size = new System.Drawing.Size(158, 16);
            this.lblShipping.TabIndex = 43;
            this.lblShipping.Text = "SHIPPING / HANDLING";
            this.lblShipping.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtShipping
            // 
            this.txtShipping.Location = new System.Drawing.Point(690, 613);
            this.txtShipping.Name = "txtShipping";
            this.txtShipping.Size = new System.Drawing.Size(88, 20);
            this.txtShipping.TabIndex = 14;
            this.txtShipping.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDecimal_KeyPress);
            this.txtShipping.Leave += new System.EventHandler(this.txtDecimal_Leave);
            // 
            // lblBalance
            // 
            this.lblBalance.Location = new System.Drawing.Point(526, 646);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new System.Drawing.Size(158, 16);
            this.lblBalance.TabIndex = 45;
            this.lblBalance.Text = "BALANCE DUE";
            this.lblBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBalance
            // 
            this.txtBalance.Location = new System.Drawing.Point(690, 642);
            this.txtBalance.Name = "txtBalance";
            this.txtBalance.ReadOnly = true;
            this.txtBalance.Size = new System.Drawing.Size(88, 20);
            this.txtBalance.TabIndex = 15;
            // 
            // lblBiller
            // 
            this.lblBiller.Location = new System.Drawing.Point(13, 9);
            this.lblBiller.Name = "lblBiller";
            this.lblBiller.Size = new System.Drawing.Size(310, 16);
            this.lblBiller.TabIndex = 1;
            this.lblBiller.Text = "Biller";
            // 
            // txtBillerAddress
            // 
            this.txtBillerAddress.AcceptsReturn = true;
            this.txtBillerAddress.Location = new System.Drawing.Point(12, 26);
            this.txtBillerAddress.Multiline = true;
            this.txtBillerAddress.Name = "txtBillerAddress";
            this.txtBillerAddress.ReadOnly = true;
            this.txtBillerAddress.Size = new System.Drawing.Size(311, 64);
            this.txtBillerAddress.TabIndex = 2;
            // 
            // txtTerms
            // 
            this.txtTerms.AcceptsReturn = true;
            this.txtTerms.Location = new System.Drawing.Point(44, 501);
            this.txtTerms.Multiline = true;
            this.txtTerms.Name = "txtTerms";
            this.txtTerms.ReadOnly = true;
            this.txtTerms.Size = new System.Drawing.Size(399, 134);
            this.txtTerms.TabIndex = 8;
            // 
            // lblTerms
            // 
            this.lblTerms.Location = new System.Drawing.Point(47, 482);
            this.lblTerms.Name = "lblTerms";
            this.lblTerms.Size = new System.Drawing.Size(112, 16);
            this.lblTerms.TabIndex = 46;
            this.lblTerms.Text = "Terms Instruction";
            // 
            // NewInvoiceForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(832, 738);
            this.Controls.Add(this.txtTerms);
            this.Controls.Add(this.lblTerms);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.txtBalance);
            this.Controls.Add(this.lblShipping);
            this.Controls.Add(this.txtShipping);
            this.Controls.Add(this.lblTotalTax);
            this.Controls.Add(this.txtTotalTax);
            this.Controls.Add(this.lblTaxRatePerct);
            this.Controls.Add(this.lblTaxRate);
            this.Controls.Add(this.txtTaxRate);
            this.Controls.Add(this.lblSubTotalLessDiscount);
            this.Controls.Add(this.txtSubTotalLessDiscount);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.btnSaveEmail);
            this.Controls.Add(this.btnSavePrint);
            this.Controls.Add(this.cbBillTo);
            this.Controls.Add(this.txtBillerAddress);
            this.Controls.Add(this.lblSubTotal);
            this.Controls.Add(this.lblJobNo);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblBillTo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblBiller);
            this.Controls.Add(this.txtSubTotal);
            this.Controls.Add(this.txtJobNo);
            this.Controls.Add(this.dpDate);
            this.Controls.Add(this.txtBillToAddress);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.dgvItemFields);
            this.Controls.Add(this.webBrowser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "NewInvoiceForm";
            this.Text = "NewInvoiceForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemFields)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtSubTotal;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblBillTo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblJobNo;
        private System.Windows.Forms.Label lblSubTotal;
        private System.Windows.Forms.ComboBox cbBillTo;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.TextBox txtBillToAddress;
        private System.Windows.Forms.DateTimePicker dpDate;
        private System.Windows.Forms.TextBox txtJobNo;
        private System.Windows.Forms.DataGridView dgvItemFields;
        private System.Windows.Forms.Button btnSavePrint;
        private System.Windows.Forms.Button btnSaveEmail;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label lblSubTotalLessDiscount;
        private System.Windows.Forms.TextBox txtSubTotalLessDiscount;
        private System.Windows.Forms.Label lblTaxRate;
        private System.Windows.Forms.TextBox txtTaxRate;
        private System.Windows.Forms.Label lblTaxRatePerct;
        private System.Windows.Forms.Label lblTotalTax;
        private System.Windows.Forms.TextBox txtTotalTax;
        private System.Windows.Forms.Label lblShipping;
        private System.Windows.Forms.TextBox txtShipping;
        private System.Windows.Forms.Label lblBalance;
        private System.Windows.Forms.TextBox txtBalance;
        private System.Windows.Forms.Label lblBiller;
        private System.Windows.Forms.TextBox txtBillerAddress;
        private System.Windows.Forms.TextBox txtTerms;
        private System.Windows.Forms.Label lblTerms;
    }
}
