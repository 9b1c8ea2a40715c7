/*
 * Builds result-table and grid columns from a McTemplate's pages. CreateTableResult makes five
 * fixed string columns plus one "Field<n>" column per control, numbered across all pages in order.
 * CreateGridColumns makes DataGridView columns whose DataPropertyName values match those names, so
 * the grid can bind to that table. GetStartFieldIdx maps a page index to the number of its first
 * field.
 */
using System.Windows.Forms;
using System.Data;
using System.IO;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Scanner
{
	public class ScannerUtils
	{
		private SelvaRa.Scanner.Define.Objects.McTemplate _McTemplate;
		public ScannerUtils(SelvaRa.Scanner.Define.Objects.McTemplate template)
		{
			_McTemplate=template;
		}

		/// <summary>
		/// 创建表头
		/// </summary>
		/// <returns></returns>
		public DataTable CreateTableResult()
		{
			DataTable tbResult=new DataTable();
			
			//加入错误域
			tbResult.Columns.Add("Err",typeof(string));
			
			//加入序号域
			tbResult.Columns.Add("STT",typeof(string));
			tbResult.Columns.Add("Pages",typeof(string));
			tbResult.Columns.Add("SourceFile",typeof(string));
			tbResult.Columns.Add("Diff",typeof(string));

			int j=0;
			for(int i=0; i<this._McTemplate.Pages.Count;i++)
			{
				SelvaRa.Scanner.Define.Objects.McPage page=_McTemplate.Pages[i];
				for(int k=0; k<page.Controls.Count; k++)
				{
					//加入各个项目域
					tbResult.Columns.Add("Field" + j.ToString(),typeof(string));

					// j++ yields the current number before incrementing, so this names the column
					// just added; every control is cast to McField, so any other control type
					// throws InvalidCastException.
					tbResult.Columns["Field" + j++.ToString()].Caption=((SelvaRa.Scanner.Define.Objects.McField)page.Controls[k]).Text;
				}
			}
			
			return tbResult;
		}

		public int GetStartFieldIdx(int page)
		{
			int idx=0;
			int i=0;
			for(i=0; i<page; i++)
			{
				// Counts the controls on the pages before the given one: with 3 and 5 controls on
				// pages 0 and 1, page 1 starts at Field3 and page 2 at Field8.
				idx+=this._McTemplate.Pages[i].Controls.Count;
			}
			return idx;
		}

		/// <summary>
		/// 获得模板分辨率
		/// </summary>
		/// <returns></returns>
		public float GetResolution()
		{
			// Reads the vertical resolution of the first page's bitmap only.
			return(_McTemplate.Pages[0].GetBitmap().VerticalResolution);
		}

		/// <summary>
		/// 创建表头
		/// </summary>
		/// <param name="grid"></param>
		public void CreateGridColumns(DataGridView grid)
		{
			CreateGridColumns(grid,"");
		}
		public void CreateGridColumns(DataGridView grid,string resultFile)
		{
			// With a result file, the columns come from the template named by the "template"
			// setting in "<resultFile>.log", loaded into a second ScannerUtils rather than this
			// instance's template; the nested call passes an empty name, so it ends in the branch
			// below.
			if(resultFile!="")
			{
				if(!File.Exists(resultFile+".log"))
				{
					MsgBox.Show("Không thấy file log!",PubVars.ProNameBrief);
					return;
				}

				string tplFile=Common.ReadSetting("template",resultFile+".log");
				if(tplFile=="" || !File.Exists(tplFile))
				{
					MsgBox.Show("File log bị lỗi!",PubVars.ProNameBrief);
					return;
				}
				if(!File.Exists(tplFile))
				{
					MsgBox.Show("Không tìm thấy file mẫu:\n"+tplFile,PubVars.ProNameBrief);
					return;
				}
				
				ScannerUtils scanTools=new ScannerUtils((SelvaRa.Scanner.Define.Objects.McTemplate)(new SelvaRa.Scanner.Tools.XmlSerializationManager().DeSerialize(tplFile)));
			
				scanTools.CreateGridColumns(grid);
			
				return;
			}

			//加入错误域
			DataGridViewColumn column=new DataGridViewTextBoxColumn();

			column.HeaderText="Lỗi";
			column.DataPropertyName="Err";
			grid.Columns.Add(column);
			
			//加入序号域
			column=new DataGridViewTextBoxColumn();
			column.HeaderText="STT";
			column.DataPropertyName="STT";
			grid.Columns.Add(column);
			
			//加入文件名域
			column=new DataGridViewTextBoxColumn();
			column.HeaderText="Tên File";
			column.DataPropertyName="SourceFile";
			grid.Columns.Add(column);

			//页码
			column=new DataGridViewTextBoxColumn();
			column.HeaderText="";
			column.DataPropertyName="Pages";
			// Pages and Diff are bound but hidden.
			column.Visible=false;
			grid.Columns.Add(column);

			//页码差
			column=new DataGridViewTextBoxColumn();
			column.HeaderText="";
			column.DataPropertyName="Diff";
			column.Visible=false;
			grid.Columns.Add(column);

			int j=0;
			for(int i=0; i<this._McTemplate.Pages.Count;i++)
			{
				SelvaRa.Scanner.Define.Objects.McPage page=_McTemplate.Pages[i];
				// Field numbers follow the control order left by Common.SortOnPage.
				Common.SortOnPage(ref page);

				for(int k=0; k<page.Controls.Count; k++)
				{
					//加入各个项目域
					SelvaRa.Scanner.Define.Objects.McField fld=(SelvaRa.Scanner.Define.Objects.McField)page.Controls[k];
					column=new DataGridViewTextBoxColumn();
					column.HeaderText=fld.Text;
					column.DataPropertyName="Field" + j.ToString();
					grid.Columns.Add(column);
					
					j++;
				}
			}
		}
		
	}
}
