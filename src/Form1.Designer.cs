namespace SupernovaPlanGenerator
{
    partial class Form1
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.buttonReload = new System.Windows.Forms.Button();
            this.dataGridSupernova = new System.Windows.Forms.DataGridView();
            this.Export = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxSort = new System.Windows.Forms.ComboBox();
            this.comboBoxOrder = new System.Windows.Forms.ComboBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonObservationList = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPlanName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxConfigFile = new System.Windows.Forms.TextBox();
            this.buttonLoadConfig = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxLat = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxLon = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMinAlt = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMaxMag = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxExposure = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonCCD = new System.Windows.Forms.RadioButton();
            this.radioButtonCamera = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonSouth = new System.Windows.Forms.RadioButton();
            this.radioButtonNorth = new System.Windows.Forms.RadioButton();
            this.textBoxRefTime = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxNbExposures = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelNightStart = new System.Windows.Forms.Label();
            this.labelNightStop = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxEndTime = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSNDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadDSODataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadOtherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSupernova)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonReload
            // 
            this.buttonReload.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonReload.Location = new System.Drawing.Point(612, 3);
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Size = new System.Drawing.Size(75, 19);
            this.buttonReload.TabIndex = 2;
            this.buttonReload.Text = "Reload";
            this.buttonReload.UseVisualStyleBackColor = true;
            this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
            // 
            // dataGridSupernova
            // 
            this.dataGridSupernova.AllowUserToAddRows = false;
            this.dataGridSupernova.AllowUserToDeleteRows = false;
            this.dataGridSupernova.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSupernova.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Export});
            this.dataGridSupernova.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridSupernova.Location = new System.Drawing.Point(3, 109);
            this.dataGridSupernova.Name = "dataGridSupernova";
            this.dataGridSupernova.Size = new System.Drawing.Size(968, 227);
            this.dataGridSupernova.TabIndex = 0;
            this.dataGridSupernova.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridSupernova_CellContentClick);
            this.dataGridSupernova.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridSupernova_CellValueChanged);
            // 
            // Export
            // 
            this.Export.Frozen = true;
            this.Export.HeaderText = "Export";
            this.Export.Name = "Export";
            this.Export.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dataGridSupernova, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chart, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60.46511F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31.62791F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.889125F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(974, 492);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 9;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel2.Controls.Add(this.buttonGenerate, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonReload, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxSort, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxOrder, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelStatus, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonReset, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonObservationList, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.button1, 8, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 464);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(968, 25);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // buttonGenerate
            // 
            this.buttonGenerate.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonGenerate.Location = new System.Drawing.Point(695, 3);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Size = new System.Drawing.Size(74, 19);
            this.buttonGenerate.TabIndex = 3;
            this.buttonGenerate.Text = "APT";
            this.buttonGenerate.UseVisualStyleBackColor = true;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 25);
            this.label1.TabIndex = 5;
            this.label1.Text = "Sort:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxSort
            // 
            this.comboBoxSort.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.comboBoxSort.FormattingEnabled = true;
            this.comboBoxSort.Items.AddRange(new object[] {
            "MinAlt",
            "DEC",
            "LatestMag",
            "MinMag",
            "MaxMag",
            "Name"});
            this.comboBoxSort.Location = new System.Drawing.Point(53, 3);
            this.comboBoxSort.Name = "comboBoxSort";
            this.comboBoxSort.Size = new System.Drawing.Size(87, 21);
            this.comboBoxSort.TabIndex = 4;
            this.comboBoxSort.SelectedValueChanged += new System.EventHandler(this.comboBoxSort_SelectedValueChanged);
            // 
            // comboBoxOrder
            // 
            this.comboBoxOrder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.comboBoxOrder.FormattingEnabled = true;
            this.comboBoxOrder.Items.AddRange(new object[] {
            "Asc",
            "Desc"});
            this.comboBoxOrder.Location = new System.Drawing.Point(146, 3);
            this.comboBoxOrder.Name = "comboBoxOrder";
            this.comboBoxOrder.Size = new System.Drawing.Size(54, 21);
            this.comboBoxOrder.TabIndex = 6;
            this.comboBoxOrder.SelectedValueChanged += new System.EventHandler(this.comboBoxOrder_SelectedValueChanged);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Location = new System.Drawing.Point(206, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(314, 25);
            this.labelStatus.TabIndex = 7;
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(526, 3);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 19);
            this.buttonReset.TabIndex = 8;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonObservationList
            // 
            this.buttonObservationList.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonObservationList.Location = new System.Drawing.Point(776, 3);
            this.buttonObservationList.Name = "buttonObservationList";
            this.buttonObservationList.Size = new System.Drawing.Size(74, 19);
            this.buttonObservationList.TabIndex = 9;
            this.buttonObservationList.Text = "CCDCiel plan";
            this.buttonObservationList.UseVisualStyleBackColor = true;
            this.buttonObservationList.Click += new System.EventHandler(this.buttonObservationList_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(856, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 19);
            this.button1.TabIndex = 10;
            this.button1.Text = "SGP";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chart
            // 
            chartArea1.Name = "ChartArea1";
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart.Legends.Add(legend1);
            this.chart.Location = new System.Drawing.Point(3, 342);
            this.chart.Name = "chart";
            this.chart.Size = new System.Drawing.Size(968, 116);
            this.chart.TabIndex = 3;
            title1.Name = "Title1";
            title1.Text = "Altitude of objects";
            this.chart.Titles.Add(title1);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 8;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 171F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 171F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 165F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 171F));
            this.tableLayoutPanel3.Controls.Add(this.textBoxPlanName, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBoxConfigFile, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonLoadConfig, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBoxLat, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label11, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.label5, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.textBoxLon, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.textBoxMinAlt, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.label8, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.textBoxMaxMag, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.label9, 4, 2);
            this.tableLayoutPanel3.Controls.Add(this.textBoxExposure, 5, 2);
            this.tableLayoutPanel3.Controls.Add(this.panel2, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 5, 1);
            this.tableLayoutPanel3.Controls.Add(this.textBoxRefTime, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.label6, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.label12, 6, 2);
            this.tableLayoutPanel3.Controls.Add(this.textBoxNbExposures, 7, 2);
            this.tableLayoutPanel3.Controls.Add(this.label13, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.label14, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelNightStart, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelNightStop, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.label15, 6, 1);
            this.tableLayoutPanel3.Controls.Add(this.textBoxEndTime, 7, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(968, 100);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // textBoxPlanName
            // 
            this.textBoxPlanName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxPlanName.Location = new System.Drawing.Point(71, 3);
            this.textBoxPlanName.Name = "textBoxPlanName";
            this.textBoxPlanName.Size = new System.Drawing.Size(165, 20);
            this.textBoxPlanName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 26);
            this.label2.TabIndex = 0;
            this.label2.Text = "Plan name:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxConfigFile
            // 
            this.textBoxConfigFile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxConfigFile.Location = new System.Drawing.Point(310, 3);
            this.textBoxConfigFile.Name = "textBoxConfigFile";
            this.textBoxConfigFile.Size = new System.Drawing.Size(165, 20);
            this.textBoxConfigFile.TabIndex = 3;
            // 
            // buttonLoadConfig
            // 
            this.buttonLoadConfig.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonLoadConfig.Location = new System.Drawing.Point(481, 4);
            this.buttonLoadConfig.Name = "buttonLoadConfig";
            this.buttonLoadConfig.Size = new System.Drawing.Size(68, 19);
            this.buttonLoadConfig.TabIndex = 4;
            this.buttonLoadConfig.Text = "Config file";
            this.buttonLoadConfig.UseVisualStyleBackColor = true;
            this.buttonLoadConfig.Click += new System.EventHandler(this.buttonLoadConfig_Click);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(242, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 26);
            this.label3.TabIndex = 2;
            this.label3.Text = "Config file:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxLat
            // 
            this.textBoxLat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxLat.Location = new System.Drawing.Point(71, 31);
            this.textBoxLat.Name = "textBoxLat";
            this.textBoxLat.Size = new System.Drawing.Size(165, 20);
            this.textBoxLat.TabIndex = 7;
            this.textBoxLat.TextChanged += new System.EventHandler(this.textBoxLat_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 28);
            this.label4.TabIndex = 8;
            this.label4.Text = "Latitude:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(481, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 28);
            this.label11.TabIndex = 9;
            this.label11.Text = "Hemisphere:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(242, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 28);
            this.label5.TabIndex = 9;
            this.label5.Text = "Longitude:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxLon
            // 
            this.textBoxLon.Location = new System.Drawing.Point(310, 29);
            this.textBoxLon.Name = "textBoxLon";
            this.textBoxLon.Size = new System.Drawing.Size(165, 20);
            this.textBoxLon.TabIndex = 10;
            this.textBoxLon.TextChanged += new System.EventHandler(this.textBoxLon_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(3, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 23);
            this.label7.TabIndex = 13;
            this.label7.Text = "Min Alt:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxMinAlt
            // 
            this.textBoxMinAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxMinAlt.Location = new System.Drawing.Point(71, 57);
            this.textBoxMinAlt.Name = "textBoxMinAlt";
            this.textBoxMinAlt.Size = new System.Drawing.Size(165, 20);
            this.textBoxMinAlt.TabIndex = 14;
            this.textBoxMinAlt.TextChanged += new System.EventHandler(this.textBoxMinAlt_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(242, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 23);
            this.label8.TabIndex = 15;
            this.label8.Text = "Max Mag:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxMaxMag
            // 
            this.textBoxMaxMag.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxMaxMag.Location = new System.Drawing.Point(310, 57);
            this.textBoxMaxMag.Name = "textBoxMaxMag";
            this.textBoxMaxMag.Size = new System.Drawing.Size(165, 20);
            this.textBoxMaxMag.TabIndex = 16;
            this.textBoxMaxMag.TextChanged += new System.EventHandler(this.textBoxMaxMag_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(481, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 23);
            this.label9.TabIndex = 17;
            this.label9.Text = "Exposure:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxExposure
            // 
            this.textBoxExposure.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxExposure.Location = new System.Drawing.Point(555, 57);
            this.textBoxExposure.Name = "textBoxExposure";
            this.textBoxExposure.Size = new System.Drawing.Size(159, 20);
            this.textBoxExposure.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonCCD);
            this.panel2.Controls.Add(this.radioButtonCamera);
            this.panel2.Location = new System.Drawing.Point(552, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(165, 26);
            this.panel2.TabIndex = 19;
            // 
            // radioButtonCCD
            // 
            this.radioButtonCCD.AutoSize = true;
            this.radioButtonCCD.Location = new System.Drawing.Point(112, 4);
            this.radioButtonCCD.Name = "radioButtonCCD";
            this.radioButtonCCD.Size = new System.Drawing.Size(47, 17);
            this.radioButtonCCD.TabIndex = 1;
            this.radioButtonCCD.TabStop = true;
            this.radioButtonCCD.Text = "CCD";
            this.radioButtonCCD.UseVisualStyleBackColor = true;
            // 
            // radioButtonCamera
            // 
            this.radioButtonCamera.AutoSize = true;
            this.radioButtonCamera.Location = new System.Drawing.Point(42, 4);
            this.radioButtonCamera.Name = "radioButtonCamera";
            this.radioButtonCamera.Size = new System.Drawing.Size(61, 17);
            this.radioButtonCamera.TabIndex = 0;
            this.radioButtonCamera.TabStop = true;
            this.radioButtonCamera.Text = "Camera";
            this.radioButtonCamera.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioButtonSouth);
            this.panel3.Controls.Add(this.radioButtonNorth);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(552, 26);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(165, 28);
            this.panel3.TabIndex = 23;
            // 
            // radioButtonSouth
            // 
            this.radioButtonSouth.AutoSize = true;
            this.radioButtonSouth.Location = new System.Drawing.Point(112, 6);
            this.radioButtonSouth.Name = "radioButtonSouth";
            this.radioButtonSouth.Size = new System.Drawing.Size(53, 17);
            this.radioButtonSouth.TabIndex = 1;
            this.radioButtonSouth.TabStop = true;
            this.radioButtonSouth.Text = "South";
            this.radioButtonSouth.UseVisualStyleBackColor = true;
            this.radioButtonSouth.CheckedChanged += new System.EventHandler(this.radioButtonSouth_CheckedChanged);
            // 
            // radioButtonNorth
            // 
            this.radioButtonNorth.AutoSize = true;
            this.radioButtonNorth.Location = new System.Drawing.Point(42, 6);
            this.radioButtonNorth.Name = "radioButtonNorth";
            this.radioButtonNorth.Size = new System.Drawing.Size(51, 17);
            this.radioButtonNorth.TabIndex = 0;
            this.radioButtonNorth.TabStop = true;
            this.radioButtonNorth.Text = "North";
            this.radioButtonNorth.UseVisualStyleBackColor = true;
            this.radioButtonNorth.CheckedChanged += new System.EventHandler(this.radioButtonNorth_CheckedChanged);
            // 
            // textBoxRefTime
            // 
            this.textBoxRefTime.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxRefTime.Location = new System.Drawing.Point(788, 3);
            this.textBoxRefTime.Name = "textBoxRefTime";
            this.textBoxRefTime.Size = new System.Drawing.Size(177, 20);
            this.textBoxRefTime.TabIndex = 12;
            this.textBoxRefTime.Leave += new System.EventHandler(this.textBoxRefTime_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(720, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 26);
            this.label6.TabIndex = 24;
            this.label6.Text = "Start time:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Location = new System.Drawing.Point(720, 54);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(62, 23);
            this.label12.TabIndex = 25;
            this.label12.Text = "# exp:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxNbExposures
            // 
            this.textBoxNbExposures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNbExposures.Location = new System.Drawing.Point(788, 57);
            this.textBoxNbExposures.Name = "textBoxNbExposures";
            this.textBoxNbExposures.Size = new System.Drawing.Size(177, 20);
            this.textBoxNbExposures.TabIndex = 26;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Location = new System.Drawing.Point(3, 77);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(62, 23);
            this.label13.TabIndex = 27;
            this.label13.Text = "Night start:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Location = new System.Drawing.Point(242, 77);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 23);
            this.label14.TabIndex = 28;
            this.label14.Text = "Night stop:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNightStart
            // 
            this.labelNightStart.AutoSize = true;
            this.labelNightStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNightStart.Location = new System.Drawing.Point(71, 77);
            this.labelNightStart.Name = "labelNightStart";
            this.labelNightStart.Size = new System.Drawing.Size(165, 23);
            this.labelNightStart.TabIndex = 29;
            this.labelNightStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNightStop
            // 
            this.labelNightStop.AutoSize = true;
            this.labelNightStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNightStop.Location = new System.Drawing.Point(310, 77);
            this.labelNightStop.Name = "labelNightStop";
            this.labelNightStop.Size = new System.Drawing.Size(165, 23);
            this.labelNightStop.TabIndex = 30;
            this.labelNightStop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Location = new System.Drawing.Point(720, 26);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(62, 28);
            this.label15.TabIndex = 31;
            this.label15.Text = "End time:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxEndTime
            // 
            this.textBoxEndTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEndTime.Location = new System.Drawing.Point(788, 29);
            this.textBoxEndTime.Name = "textBoxEndTime";
            this.textBoxEndTime.Size = new System.Drawing.Size(177, 20);
            this.textBoxEndTime.TabIndex = 32;
            this.textBoxEndTime.Leave += new System.EventHandler(this.textBoxEndTime_Leave);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(974, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadSNDataToolStripMenuItem,
            this.loadDSODataToolStripMenuItem,
            this.loadOtherToolStripMenuItem,
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.fileToolStripMenuItem.Text = "Data";
            // 
            // loadSNDataToolStripMenuItem
            // 
            this.loadSNDataToolStripMenuItem.Name = "loadSNDataToolStripMenuItem";
            this.loadSNDataToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.loadSNDataToolStripMenuItem.Text = "Load SN data";
            this.loadSNDataToolStripMenuItem.Click += new System.EventHandler(this.loadSNDataToolStripMenuItem_Click);
            // 
            // loadDSODataToolStripMenuItem
            // 
            this.loadDSODataToolStripMenuItem.Name = "loadDSODataToolStripMenuItem";
            this.loadDSODataToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.loadDSODataToolStripMenuItem.Text = "Load DSO data";
            this.loadDSODataToolStripMenuItem.Click += new System.EventHandler(this.loadDSODataToolStripMenuItem_Click);
            // 
            // loadOtherToolStripMenuItem
            // 
            this.loadOtherToolStripMenuItem.Name = "loadOtherToolStripMenuItem";
            this.loadOtherToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.loadOtherToolStripMenuItem.Text = "Load other";
            this.loadOtherToolStripMenuItem.Click += new System.EventHandler(this.loadOtherToolStripMenuItem_Click);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(103, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(204, 23);
            this.progressBar1.TabIndex = 5;
            this.progressBar1.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 516);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "APT Plan Generator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSupernova)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonReload;
        private System.Windows.Forms.DataGridView dataGridSupernova;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonGenerate;
        private System.Windows.Forms.ComboBox comboBoxSort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxOrder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxPlanName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxConfigFile;
        private System.Windows.Forms.Button buttonLoadConfig;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.RadioButton radioButtonCCD;
        private System.Windows.Forms.RadioButton radioButtonCamera;
        private System.Windows.Forms.TextBox textBoxLat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxLon;
        private System.Windows.Forms.TextBox textBoxRefTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxMinAlt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxMaxMag;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxExposure;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton radioButtonSouth;
        private System.Windows.Forms.RadioButton radioButtonNorth;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxNbExposures;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSNDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadDSODataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelNightStart;
        private System.Windows.Forms.Label labelNightStop;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxEndTime;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Export;
        private System.Windows.Forms.ToolStripMenuItem loadOtherToolStripMenuItem;
        private System.Windows.Forms.Button buttonObservationList;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button button1;
    }
}
