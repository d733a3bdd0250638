/*
 * Loads the recorded values of one gathered process item from SQL Server and passes them to a
 * UC_Graph control, along with max, min and alarm limits. The caller sets the public ID strings
 * before showing the form. frm_Graph_Load then works in order: it reads the basic value (DATUM
 * with PARA_TYPE '1') for strGATHER_DATA_ID, then the value/time pairs, then the limits. It picks
 * each query by whether a line ID and a basic value are present. A failure in any of these steps
 * shows a warning box and stops there, before the control is filled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.ApplicationBlocks.Data;
using System.Data.SqlClient;

namespace ZedGraph
{
	/// <summary>
	/// Summary description for Graph.
	/// </summary>
	public class frm_Graph : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read once, when the form is constructed; every query in this form uses it.
		/// </summary>
		public string connectionString = DBHelper.ConnectionString();
		private System.Windows.Forms.Button but_Close;
		private UC_Graph uC_Graph;
		public string  strPRODUCT_BATCH_DATA_ID;
		/// <summary>
		/// These ID strings are the query inputs. They must be set before the form loads, since
		/// frm_Graph_Load and GetDetectName read them.
		/// </summary>
		public string	strITEM_DATA_ID;
		public string	strGATHER_POINT_CODE;
		public string	strLINE_DATA_ID;
		public string	strGATHER_DATA_ID;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frm_Graph()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.but_Close = new System.Windows.Forms.Button();
			this.uC_Graph = new ZedGraph.UC_Graph();
			this.SuspendLayout();
			// 
			// but_Close
			// 
			this.but_Close.Location = new System.Drawing.Point(336, 370);
			this.but_Close.Name = "but_Close";
			this.but_Close.Size = new System.Drawing.Size(90, 25);
			this.but_Close.TabIndex = 1;
			this.but_Close.Text = "关闭";
			this.but_Close.Click += new System.EventHandler(this.but_Close_Click);
			// 
			// uC_Graph
			// 
			this.uC_Graph.AutoScroll = true;
			this.uC_Graph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uC_Graph.Location = new System.Drawing.Point(0, 0);
			this.uC_Graph.Name = "uC_Graph";
			this.uC_Graph.Size = new System.Drawing.Size(642, 400);
			this.uC_Graph.TabIndex = 0;
			// 
			// frm_Graph
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(642, 400);
			this.Controls.Add(this.but_Close);
			this.Controls.Add(this.uC_Graph);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_Graph";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "过程曲线";
			this.Load += new System.EventHandler(this.frm_Graph_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Turns a null value into an empty string, so every parameter always carries a value.
		/// </summary>
		private static SqlParameter CreateParameter(string name, string value)
		{
			return new SqlParameter(name, value ?? string.Empty);
		}
		/// <summary>
		/// Looks up the display name of the gather point to use as the y-axis title. If several
		/// rows match, the last one read wins; if none match or the name is empty, it falls back to
		/// a fixed label.
		/// </summary>
		private string GetDetectName()
		{
			string strDetectName=String.Empty;
			string strSql="SELECT DETECT_NAME from T_BA_GATHER_POINT where GATHER_POINT_CODE=@GATHER_POINT_CODE and  PUB_VALIDLY='Y'";
			using(SqlDataReader sdr=SqlHelper.ExecuteReader(this.connectionString, CommandType.Text,strSql, CreateParameter("@GATHER_POINT_CODE", this.strGATHER_POINT_CODE)))
				while(sdr.Read()) strDetectName=sdr[0].ToString();
			if(strDetectName.Equals(String.Empty)) strDetectName="检测值";
			return strDetectName;
		}
		private void frm_Graph_Load(object sender, System.EventArgs e)
		{
			//取出采集产品的采集值
			string			strSql=string.Empty;
			ArrayList		alTime=new ArrayList(), alValue=new ArrayList();
			double[]		numValue=null;
			string[]		strRealTime=null;
			SqlDataReader	sdrItemValue=null;
			//根据采集编号查询该过程的基准值
			strSql="select DATUM  from T_PB_GATHER_PARA where GATHER_DATA_ID=@GATHER_DATA_ID and  PARA_TYPE='1'";
            // Every row is read, so if there are several basic values the last one is kept. When
            // there is no row, strBASIC_VALUE stays empty, and that selects the queries without a
            // datum filter below.
            sdrItemValue = SqlHelper.ExecuteReader(this.connectionString, CommandType.Text, strSql, CreateParameter("@GATHER_DATA_ID", strGATHER_DATA_ID));
			string strBASIC_VALUE="";
			while(sdrItemValue.Read())
			{
                strBASIC_VALUE = sdrItemValue[0].ToString(); 
			}
            sdrItemValue.Close();
			// Only an exact empty string picks the queries without a line filter; a null
			// strLINE_DATA_ID falls to the branch that filters by line.
			if(strLINE_DATA_ID==String.Empty) //未选择产线
			{
				//曲线图中如果基准值出现 查询基准值数据 否则不用
				if(strBASIC_VALUE!="")
				{
					// When a basic value exists, this query keeps only the gather records whose
					// PARA_TYPE '1' datum equals it. It then returns their PARA_TYPE '0' values in
					// order of SEQ_NO and then RECORD_TIME.
					strSql="select A.DATUM,A.RECORD_TIME,A.SEQ_NO from (select T_PB_GATHER_DATA.SEQ_NO,T_PB_GATHER_PARA.DATUM, T_PB_GATHER_PARA.RECORD_TIME,T_PB_GATHER_PARA.PARA_TYPE from T_PB_GATHER_PARA,T_PB_GATHER_DATA where T_PB_GATHER_PARA.GATHER_DATA_ID in (SELECT T_PB_GATHER_PARA.GATHER_DATA_ID FROM T_PB_GATHER_DATA INNER JOIN T_PB_GATHER_PARA ON T_PB_GATHER_DATA.GATHER_DATA_ID = T_PB_GATHER_PARA.GATHER_DATA_ID where T_PB_GATHER_DATA.ITEM_DATA_ID=@ITEM_DATA_ID and T_PB_GATHER_PARA.DATUM=@DATUM ) and  T_PB_GATHER_PARA.GATHER_DATA_ID=T_PB_GATHER_DATA.GATHER_DATA_ID ) as A where A.PARA_TYPE='0' ORDER BY A.SEQ_NO,A.RECORD_TIME"; 
				}
				else
				{
					strSql="SELECT T_PB_GATHER_PARA.DATUM, T_PB_GATHER_PARA.RECORD_TIME FROM T_PB_GATHER_DATA INNER JOIN T_PB_GATHER_PARA ON T_PB_GATHER_DATA.GATHER_DATA_ID = T_PB_GATHER_PARA.GATHER_DATA_ID where T_PB_GATHER_DATA.ITEM_DATA_ID=@ITEM_DATA_ID AND PARA_TYPE='0' ORDER BY T_PB_GATHER_DATA.SEQ_NO , T_PB_GATHER_PARA.RECORD_TIME "; 
				}
			}
			else
			{
				if(strBASIC_VALUE!="")
				{
					strSql="select A.DATUM,A.RECORD_TIME,A.SEQ_NO from (select T_PB_GATHER_DATA.SEQ_NO,T_PB_GATHER_PARA.DATUM, T_PB_GATHER_PARA.RECORD_TIME,T_PB_GATHER_PARA.PARA_TYPE from T_PB_GATHER_PARA,T_PB_GATHER_DATA where T_PB_GATHER_PARA.GATHER_DATA_ID in (SELECT T_PB_GATHER_PARA.GATHER_DATA_ID FROM T_PB_GATHER_DATA INNER JOIN T_PB_GATHER_PARA ON T_PB_GATHER_DATA.GATHER_DATA_ID = T_PB_GATHER_PARA.GATHER_DATA_ID where T_PB_GATHER_DATA.ITEM_DATA_ID=@ITEM_DATA_ID and LINE_DATA_ID=@LINE_DATA_ID  and T_PB_GATHER_PARA.DATUM=@DATUM ) and  T_PB_GATHER_PARA.GATHER_DATA_ID=T_PB_GATHER_DATA.GATHER_DATA_ID ) as A where A.PARA_TYPE='0' ORDER BY A.SEQ_NO,A.RECORD_TIME";

				}
				else
				{
					strSql="SELECT T_PB_GATHER_PARA.DATUM, T_PB_GATHER_PARA.RECORD_TIME FROM T_PB_GATHER_DATA INNER JOIN T_PB_GATHER_PARA ON T_PB_GATHER_DATA.GATHER_DATA_ID = T_PB_GATHER_PARA.GATHER_DATA_ID where T_PB_GATHER_DATA.ITEM_DATA_ID=@ITEM_DATA_ID AND LINE_DATA_ID=@LINE_DATA_ID AND PARA_TYPE='0' ORDER BY T_PB_GATHER_DATA.SEQ_NO , T_PB_GATHER_PARA.RECORD_TIME "; 
				}
			}
			try
			{
				// All three parameters are passed whichever of the four queries was chosen; a
				// query that does not refer to one of them leaves it unused.
				sdrItemValue=SqlHelper.ExecuteReader(this.connectionString, CommandType.Text,strSql,
					CreateParameter("@ITEM_DATA_ID", this.strITEM_DATA_ID),
					CreateParameter("@LINE_DATA_ID", this.strLINE_DATA_ID),
					CreateParameter("@DATUM", strBASIC_VALUE));
				while(sdrItemValue.Read())
				{
					alValue.Add(sdrItemValue[0]);
					alTime.Add(sdrItemValue[1].ToString());
				}
				sdrItemValue.Close();
				//如果没有查询到数据 返回
				if(alValue.Count==0||alTime.Count==0) return;
				numValue=new double[alValue.Count];
				strRealTime=new string[alTime.Count];
				// Every value must parse as a double; one bad value jumps to the catch, and no
				// curve is shown.
				for(int i=0;i<alValue.Count;i++) numValue[i]=double.Parse(alValue[i].ToString());
				for(int i=0;i<alTime.Count;i++)
				{
					DateTime dt=new DateTime();
					// The parsed DateTime is used only as a check. The original time strings are
					// what go to the control, but each one must still parse as a date.
					dt=DateTime.Parse(alTime[i].ToString());
                    strRealTime[i] = alTime[i].ToString();
				}
			}
			catch
			{
				MessageBox.Show(this,"采集数据非法 不能显示曲线！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			finally{sdrItemValue.Close();}
			// With a basic value, only the rule groups whose VALUE equals that datum are used;
			// without one, every rule for the item with IS_PRE_PAR=0 is read.
			if(strBASIC_VALUE!="")
			{
				strSql="SELECT T_MC_ENT_EVAL_RULE.MAX_VALUE, T_MC_ENT_EVAL_RULE.MIN_VALUE, T_MC_ENT_EVAL_RULE.ALARM_VALUE_UPPER,T_MC_ENT_EVAL_RULE.ALARM_VALUE_LOWER FROM T_MC_ENT_EVAL_RULE, T_PB_ITEM_DATA  where T_PB_ITEM_DATA.ITEM_DATA_ID=@ITEM_DATA_ID and T_PB_ITEM_DATA.ENT_CONTROL_FORM_ITEM_ID=T_MC_ENT_EVAL_RULE.ENT_CONTROL_FORM_ITEM_ID and T_MC_ENT_EVAL_RULE.IS_PRE_PAR=0 and T_MC_ENT_EVAL_RULE.GROUP_ID in(SELECT T_MC_ENT_EVAL_RULE.GROUP_ID FROM T_MC_ENT_EVAL_RULE, T_PB_ITEM_DATA where T_PB_ITEM_DATA.ITEM_DATA_ID=@ITEM_DATA_ID and T_PB_ITEM_DATA.ENT_CONTROL_FORM_ITEM_ID=T_MC_ENT_EVAL_RULE.ENT_CONTROL_FORM_ITEM_ID and T_MC_ENT_EVAL_RULE.VALUE=@DATUM)";
			}
			else
			{
				strSql="SELECT T_MC_ENT_EVAL_RULE.MAX_VALUE, T_MC_ENT_EVAL_RULE.MIN_VALUE, T_MC_ENT_EVAL_RULE.ALARM_VALUE_UPPER,T_MC_ENT_EVAL_RULE.ALARM_VALUE_LOWER FROM T_MC_ENT_EVAL_RULE, T_PB_ITEM_DATA where T_PB_ITEM_DATA.ITEM_DATA_ID=@ITEM_DATA_ID and T_PB_ITEM_DATA.ENT_CONTROL_FORM_ITEM_ID=T_MC_ENT_EVAL_RULE.ENT_CONTROL_FORM_ITEM_ID and T_MC_ENT_EVAL_RULE.IS_PRE_PAR=0 ";
			}
			try
			{
				sdrItemValue=SqlHelper.ExecuteReader(this.connectionString, CommandType.Text,strSql,
					CreateParameter("@ITEM_DATA_ID", this.strITEM_DATA_ID),
					CreateParameter("@DATUM", strBASIC_VALUE));
				// If several rows come back, each later row overwrites the limits. An empty column
				// leaves the property as it was, and a text that is not numeric goes to the catch.
				while(sdrItemValue.Read())
				{
					if(sdrItemValue[0].ToString().Trim() !="")
						uC_Graph.MaxValue = double.Parse(sdrItemValue[0].ToString());
					if(sdrItemValue[1].ToString().Trim() !="")
						uC_Graph.MinValue = double.Parse(sdrItemValue[1].ToString());
					if(sdrItemValue[2].ToString().Trim() !="")
						uC_Graph.MaxCriticalValue = double.Parse(sdrItemValue[2].ToString());
					if(sdrItemValue[3].ToString().Trim() !="")
						uC_Graph.MinCriticalValue = double.Parse(sdrItemValue[3].ToString());
				}
			}
			catch (Exception)
			{
				MessageBox.Show(this, "过程项目，最大值、最小值或临界值设置错误，不能显示曲线！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			finally
			{
				sdrItemValue.Close();
			}
			try
			{
				// Both arrays are filled only when every earlier step succeeded. The y-axis title
				// comes from an extra query in GetDetectName.
				uC_Graph.Realtime = strRealTime;
				uC_Graph.RealValue = numValue;
				uC_Graph.XTitle = "时间";
				uC_Graph.YTitle = GetDetectName();
				uC_Graph.Show();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,"显示过程曲线错误！错误信息："+ex.Message,"提示信息",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		private void but_Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
