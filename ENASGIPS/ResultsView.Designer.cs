namespace ENASGIPS
{
    partial class ResultsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, 30D);
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.Temperature = new System.Windows.Forms.Button();
            this.Precipitation = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.OrganicCarbon = new System.Windows.Forms.Button();
            this.Ph = new System.Windows.Forms.Button();
            this.Texture = new System.Windows.Forms.Button();
            this.ChartTitle = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.tooManyMatchesLabel = new System.Windows.Forms.Label();
            this.SimScore = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Location = new System.Drawing.Point(11, 393);
            this.chart1.MinimumSize = new System.Drawing.Size(978, 193);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.Points.Add(dataPoint1);
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(978, 193);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            // 
            // Temperature
            // 
            this.Temperature.Location = new System.Drawing.Point(97, 9);
            this.Temperature.Name = "Temperature";
            this.Temperature.Size = new System.Drawing.Size(80, 35);
            this.Temperature.TabIndex = 1;
            this.Temperature.Text = "Temperature";
            this.Temperature.UseVisualStyleBackColor = true;
            this.Temperature.Click += new System.EventHandler(this.Temp_Click);
            // 
            // Precipitation
            // 
            this.Precipitation.Location = new System.Drawing.Point(183, 9);
            this.Precipitation.Name = "Precipitation";
            this.Precipitation.Size = new System.Drawing.Size(80, 35);
            this.Precipitation.TabIndex = 2;
            this.Precipitation.Text = "Precipitation";
            this.Precipitation.UseVisualStyleBackColor = true;
            this.Precipitation.Click += new System.EventHandler(this.Precip_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(11, 51);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(978, 336);
            this.dataGridView1.TabIndex = 4;
            // 
            // OrganicCarbon
            // 
            this.OrganicCarbon.Location = new System.Drawing.Point(269, 9);
            this.OrganicCarbon.Name = "OrganicCarbon";
            this.OrganicCarbon.Size = new System.Drawing.Size(80, 35);
            this.OrganicCarbon.TabIndex = 5;
            this.OrganicCarbon.Text = "Organic Carbon";
            this.OrganicCarbon.UseVisualStyleBackColor = true;
            this.OrganicCarbon.Click += new System.EventHandler(this.OrganicCarbon_Click);
            // 
            // Ph
            // 
            this.Ph.Location = new System.Drawing.Point(355, 10);
            this.Ph.Name = "Ph";
            this.Ph.Size = new System.Drawing.Size(80, 35);
            this.Ph.TabIndex = 6;
            this.Ph.Text = "pH";
            this.Ph.UseVisualStyleBackColor = true;
            this.Ph.Click += new System.EventHandler(this.Ph_Click);
            // 
            // Texture
            // 
            this.Texture.Location = new System.Drawing.Point(441, 10);
            this.Texture.Name = "Texture";
            this.Texture.Size = new System.Drawing.Size(80, 35);
            this.Texture.TabIndex = 7;
            this.Texture.Text = "Texture";
            this.Texture.UseVisualStyleBackColor = true;
            this.Texture.Click += new System.EventHandler(this.Texture_Click);
            // 
            // ChartTitle
            // 
            this.ChartTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChartTitle.Location = new System.Drawing.Point(540, 14);
            this.ChartTitle.Name = "ChartTitle";
            this.ChartTitle.Size = new System.Drawing.Size(432, 25);
            this.ChartTitle.TabIndex = 8;
            this.ChartTitle.Text = "ChartTitle";
            this.ChartTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(906, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(83, 34);
            this.button1.TabIndex = 9;
            this.button1.Text = "Refresh";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // tooManyMatchesLabel
            // 
            this.tooManyMatchesLabel.AutoSize = true;
            this.tooManyMatchesLabel.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.tooManyMatchesLabel.Location = new System.Drawing.Point(412, 473);
            this.tooManyMatchesLabel.Name = "tooManyMatchesLabel";
            this.tooManyMatchesLabel.Size = new System.Drawing.Size(234, 13);
            this.tooManyMatchesLabel.TabIndex = 10;
            this.tooManyMatchesLabel.Text = "** Too many matches to show graph of results **";
            // 
            // SimScore
            // 
            this.SimScore.Location = new System.Drawing.Point(11, 9);
            this.SimScore.Name = "SimScore";
            this.SimScore.Size = new System.Drawing.Size(80, 35);
            this.SimScore.TabIndex = 11;
            this.SimScore.Text = "Overall SimScore";
            this.SimScore.UseVisualStyleBackColor = true;
            this.SimScore.Click += new System.EventHandler(this.SimScore_Click_1);
            // 
            // ResultsView
            // 
            this.Controls.Add(this.SimScore);
            this.Controls.Add(this.tooManyMatchesLabel);
            this.Controls.Add(this.ChartTitle);
            this.Controls.Add(this.Texture);
            this.Controls.Add(this.Ph);
            this.Controls.Add(this.OrganicCarbon);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.Temperature);
            this.Controls.Add(this.Precipitation);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.button1);
            this.Name = "ResultsView";
            this.Size = new System.Drawing.Size(1000, 596);
            this.Load += new System.EventHandler(this.ResultsView_Load);
            this.VisibleChanged += new System.EventHandler(this.ResultsView_VisibilityChanged);
            this.VisibleChanged += new System.EventHandler(this.ResultsView_DockVisibilityChanged);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Button Temperature;
        private System.Windows.Forms.Button Precipitation;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button OrganicCarbon;
        private System.Windows.Forms.Button Ph;
        private System.Windows.Forms.Button Texture;
        private System.Windows.Forms.Label ChartTitle;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label tooManyMatchesLabel;
        private System.Windows.Forms.Button SimScore;
    }
}
