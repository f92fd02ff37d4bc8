/*
 * Wraps a MySQL source as a grid of strings, using a primary connection for the main query and a
 * secondary one for a lookup table read into dtSec. Settings are held in _dbSetting. Load,
 * ExecSql, FillDirect or ProcessAll fill dtPri, and UpdateColumnNamesFromDbTable or ProcessAll
 * then set the column names and count. With advanced processing on, BuildAdvSql rewrites the user
 * query so that rows sharing the unique-column values arrive next to each other.
 * BuildAdvancedDataInfo then groups those rows into logical rows in advDataInfo, and
 * GetDataElement reads each component through those maps. The counts and Get only return
 * meaningful data after a load has run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace Data_Mediator
{
	/// <summary>
	/// Implements ICloneable through Clone, which copies the column name list and the settings,
	/// while ShallowCopy shares every reference field with the source.
	/// </summary>
	public class DbHandler : ICloneable
	{
		/// <summary>
		/// Fills dtPri; the user query, the generated advanced query and the online query all run
		/// on it.
		/// </summary>
		private MySqlConnection connPri;
		/// <summary>
		/// Opened with the same connection string as connPri, but switched to the lookup database
		/// by LoadSecData, so the primary connection keeps its own current database.
		/// </summary>
		private MySqlConnection connSec;
		private MySqlDataAdapter da;
		private MySqlCommandBuilder cb;
		private DataTable dtPri;
		private DataTable dtSec;
		/// <summary>
		/// ProcessAll shows its default-name message only while this is true, then clears it, so
		/// the message appears once per setting.
		/// </summary>
		private bool notifyOnce;
		/// <summary>
		/// Set by ParseOnlineSettings from the first word after the last ORDER BY of the stored
		/// command.
		/// </summary>
		private string onlineDbFetchSortColumn;
		private ulong onlineDbFetchLimit;
		/// <summary>
		/// The stored command with every occurrence of the text 0000 replaced by
		/// onlineDbFetchLimit; LoadOnline executes it.
		/// </summary>
		private string onlineSqlCmd;
		public DbSetting _dbSetting;

		public DbHandler() {}

		/// <summary>
		/// Takes the settings and starts with empty tables and empty advanced row data.
		/// </summary>
		public DbHandler(ref DbSetting dbSetting)
		{
			SetDbSetting(ref dbSetting);
		}


		// Unique interface
		public object Clone()
		{
			// MemberwiseClone leaves the connections, both DataTables and advDataInfo shared with
			// the source; only columnNames and _dbSetting get their own copies below.
			DbHandler dbh = this.ShallowCopy();
			dbh.columnNames = (ArrayList)this.columnNames.Clone();
			dbh._dbSetting = (DbSetting)this._dbSetting.Clone();

			return dbh;
		}

		public DbHandler ShallowCopy()
		{
			return (DbHandler)this.MemberwiseClone();
		}
		
		public string GetDataSourceInfo()
		{
			return "";
		}


		/// <summary>
		/// Copies every advanced setting from another handler, cloning the four lists so that later
		/// Add or Clear calls on either handler do not change the other's lists. The tables are
		/// assigned by reference, so both handlers then read the same data.
		/// </summary>
		public void CopyAdvancedSettings(DbHandler dbhFrom)
		{
			_dbSetting.columnFilter = (ArrayList)dbhFrom._dbSetting.columnFilter.Clone();
			_dbSetting.uniqueColumns = (ArrayList)dbhFrom._dbSetting.uniqueColumns.Clone();
			_dbSetting.constantColumns = (ArrayList)dbhFrom._dbSetting.constantColumns.Clone();
			_dbSetting.effectiveColumns = (ArrayList)dbhFrom._dbSetting.effectiveColumns.Clone();
			_dbSetting.isAdvProcessingEnabled = dbhFrom._dbSetting.isAdvProcessingEnabled;
			_dbSetting.nofFilteredColumns = dbhFrom._dbSetting.nofFilteredColumns;
			_dbSetting.advSqlCmd = dbhFrom._dbSetting.advSqlCmd;
			_dbSetting.allowManualOverride = dbhFrom._dbSetting.allowManualOverride;
			_dbSetting.filterIncompleteRows = dbhFrom._dbSetting.filterIncompleteRows;
			_dbSetting.filterEmptyRows = dbhFrom._dbSetting.filterEmptyRows;
			_dbSetting.rowStart = dbhFrom._dbSetting.rowStart;
			_dbSetting.rowEnd = dbhFrom._dbSetting.rowEnd;
			_dbSetting.rowFormation = dbhFrom._dbSetting.rowFormation;
			_dbSetting.dbName = dbhFrom._dbSetting.dbName;
			_dbSetting.tableName = dbhFrom._dbSetting.tableName;

			fullColumnCount = dbhFrom.fullColumnCount;

			// Shares the source's tables rather than copying them, so a reload on either handler
			// replaces only that handler's reference.
			this.DtPri = dbhFrom.DtPri;
			this.DtSec = dbhFrom.DtSec;

			// Writes the source's status text directly into this instance's opStatus field.
			dbhFrom.CopyOpStatus(ref this.opStatus);
		}


		public void CopyOpStatus(ref string refStr)
		{
			refStr = opStatus;
		}
	


		/// <summary>
		/// -1 means no column count has been set yet; TotalColumnCount reports 0 in advanced mode
		/// until a load or ProcessAll sets it.
		/// </summary>
		private int fullColumnCount = -1;
		/// <summary>
		/// Names of all columns before filtering, indexed by full column index; GetColumnName maps
		/// filtered indices into it.
		/// </summary>
		private ArrayList columnNames = new ArrayList();
		/// <summary>
		/// Row grouping results: rowMapping holds the first dtPri row of each logical row,
		/// indexMapping holds the component keys, plus the counts and dimensions found.
		/// </summary>
		private AdvDataInfo advDataInfo = new AdvDataInfo();
		private string opStatus = "";

		/// <summary>
		/// Read cursor for GetParameterName; holds the dtSec row after the last one returned, so
		/// GetParameterId can read row prmNameIndex - 1.
		/// </summary>
		private int prmNameIndex = -1;

		/// <summary>
		/// Replaces both tables and clears advDataInfo, so counts read 0 until the next load;
		/// columnNames is left as it was.
		/// </summary>
		public void SetDbSetting(ref DbSetting dbSetting)
		{
			this._dbSetting = dbSetting;

			this.dtPri = new DataTable();
			this.dtSec = new DataTable();
			this.advDataInfo.ResetAll();
		}


		/// <summary>
		/// Row count after applying the rowStart/rowEnd range, where a negative value means that
		/// bound is unset. Example: 100 rows, rowStart 10, rowEnd 90 gives trim 10 and a result of
		/// 100 - (10 + 10) = 80.
		/// </summary>
		public int RowCount
		{
			get
			{
				int totalCount = RowCountNoRange;
				int rowStart = 0;
				int trim = 0;

				// A start beyond the data yields 0 rows; a start equal to the count passes this
				// check and also yields 0 below.
				if (_dbSetting.rowStart >= 0)
				{
					if (totalCount >= _dbSetting.rowStart)
						rowStart = _dbSetting.rowStart;
					else
						return 0;
				}

				// An end at or beyond the row count is ignored, so no rows are trimmed from the
				// tail.
				if (_dbSetting.rowEnd >= 0 && totalCount >= _dbSetting.rowEnd)
					trim = totalCount - _dbSetting.rowEnd;

				int retVal = totalCount - (rowStart + trim);

				if (retVal >= 0)
					return retVal;
				
				return 0;
			}
		}

		/// <summary>
		/// Counts logical rows before the range is applied; in grouped mode these are advDataInfo
		/// groups, not dtPri rows.
		/// </summary>
		public int RowCountNoRange
		{
			get
			{
				if (this.IsAdvProcEnabled == false || _dbSetting.uniqueColumns.Count <= 0)
					return this.dtPri.Rows.Count;

				// rowCount counts every group, including those AddRowMapping left out of
				// rowMapping, so filtered groups are subtracted here. Example: 50 groups, 5
				// incomplete, filterIncompleteRows on gives 45.
				return this.advDataInfo.rowCount -
					(_dbSetting.filterIncompleteRows ? this.advDataInfo.nofIncompleteRows : 0) -
					(_dbSetting.filterEmptyRows ? this.advDataInfo.nofEmptyRows : 0);
			}
		}
		
		/// <summary>
		/// Same as RowCountNoRange but keeps the empty and incomplete groups in the count.
		/// </summary>
		public int TotalRowCount
		{
			get
			{
				if (this.IsAdvProcEnabled == false || _dbSetting.uniqueColumns.Count <= 0)
					return this.dtPri.Rows.Count;

				return this.advDataInfo.rowCount;
			}
		}

		public int IncompleteRowCount
		{
			get
			{
				return this.advDataInfo.nofIncompleteRows;
			}
		}

		public int EmptyRowCount
		{
			get
			{
				return this.advDataInfo.nofEmptyRows;
			}
		}

		/// <summary>
		/// Visible columns: the full count minus those the column filter excludes.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				if (this.IsAdvProcEnabled)
				{
					return this.fullColumnCount - _dbSetting.nofFilteredColumns;
				}
				else
				{
					return TotalColumnCount - _dbSetting.nofFilteredColumns;
				}
			}
		}

		/// <summary>
		/// In advanced mode the count comes from ProcessAll's generated columns, not from dtPri,
		/// whose columns are the raw query columns.
		/// </summary>
		public int TotalColumnCount
		{
			get
			{
				if (this.IsAdvProcEnabled)
				{
					if (fullColumnCount < 0)
						return 0;
					else
						return fullColumnCount;
				}
				else
				{
					return dtPri.Columns.Count;
				}
			}
		}

		/// <summary>
		/// True only when a stored vector count exists and it no longer matches RowCount.
		/// </summary>
		public bool IsRefreshNeeded
		{
			get { return _dbSetting.nofDataVectors > 0 && IsDataChanged ? true : false; }
		} 

		public bool IsDataChanged
		{
			get { return _dbSetting.nofDataVectors == this.RowCount ? false : true; }
		}

		/// <summary>
		/// True when any column filter, row range or advanced processing is set; ExecSql uses it to
		/// decide whether new data must be checked against the settings.
		/// </summary>
		public bool IsAdvOpActive
		{
			get { return _dbSetting.nofFilteredColumns > 0 || _dbSetting.rowStart >= 0 || _dbSetting.rowEnd >= 0 || this.IsAdvProcEnabled; }
		}

		public bool IsAdvProcEnabled
		{
			get { return _dbSetting.isAdvProcessingEnabled && _dbSetting.effectiveColumns.Count > 0; }
		}

		/// <summary>
		/// Indexed mode means the first effective column names a source column, whose values pick
		/// the component each dtPri row fills.
		/// </summary>
		public bool IsIndexedAdvProcEnabled
		{
			get { return IsAdvProcEnabled && ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).sourceCol != ""; }
		}

		/// <summary>
		/// Reads effectiveColumns[0], so the list must hold at least one item.
		/// </summary>
		public bool IsOptimalIndexBuildEnabled
		{
			get { return ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).indexTableBuildMethod == AdvOpIndexBuildMethod.Optimal; }
		}

		/// <summary>
		/// Largest group size or index count found by the last BuildAdvancedDataInfo, clamped to 0
		/// while still unset.
		/// </summary>
		public int MaxDataDim
		{
			get
			{
				if (advDataInfo.maxDimFound < 0)
					return 0;
				
				return advDataInfo.maxDimFound;
			}
		}

		public DataTable DtPri
		{
			get { return this.dtPri; }
			set { this.dtPri = value; }
		}

		public DataTable DtSec
		{
			get { return this.dtSec; }
			set { this.dtSec = value; }
		}

		public MySqlConnection ConnectionHandlePri
		{
			get { return this.connPri; }
		}

		public MySqlConnection ConnectionHandleSec
		{
			get { return this.connSec; }
		}

		public int NofFilteredColumns
		{
			get { return this._dbSetting.nofFilteredColumns; }
			set { this._dbSetting.nofFilteredColumns = value; }
		}

		public bool IsUserSqlExecuted
		{
			get { return this._dbSetting.userSqlExecuted; }
			set { this._dbSetting.userSqlExecuted = value; }
		}

		public bool IsSqlExecuted
		{
			get { return IsUserSqlExecuted || IsAdvOpActive; }
		}

		public bool NotifyOnce
		{
			set { notifyOnce = value; }
		}

		/// <summary>
		/// An empty opStatus is reported as "No errors"; ProcessAll and BuildAdvancedDataInfo
		/// append warning lines to it.
		/// </summary>
		public string OperationStatus
		{
			get { return (opStatus == "" ? "No errors" : opStatus); }
		}

		/// <summary>
		/// Full reset used by FillDirect with fullReset; unlike ResetAdvancedOp it keeps rowStart
		/// and rowEnd.
		/// </summary>
		private void Reset()
		{
			this.dtPri = new DataTable();
			this.dtSec = new DataTable();
			this._dbSetting.columnFilter.Clear();
			this._dbSetting.uniqueColumns.Clear();
			this._dbSetting.constantColumns.Clear();
			this._dbSetting.effectiveColumns.Clear();
			this._dbSetting.nofFilteredColumns = 0;
			this._dbSetting.userSqlExecuted = false;
			this._dbSetting.advSqlCmd = "";
			this._dbSetting.rowFormation = AdvOpRowFormation.NormalWithoutJoin;
			this.advDataInfo.ResetAll();
		}

		public void ResetAdvancedOp()
		{
			ResetAdvancedOp(true);
		}

		/// <summary>
		/// With resetAllData false the freshly loaded dtPri and the executed-SQL flag are kept;
		/// only the advanced settings, the row range and the lookup table are cleared.
		/// </summary>
		public void ResetAdvancedOp(bool resetAllData)
		{
			if (resetAllData)
			{
				this.dtPri = new DataTable();
				_dbSetting.userSqlExecuted = false;
			}

			this.dtSec = new DataTable();
				
			this._dbSetting.columnFilter.Clear();
			this._dbSetting.uniqueColumns.Clear();
			this._dbSetting.constantColumns.Clear();
			this._dbSetting.effectiveColumns.Clear();
			this._dbSetting.nofFilteredColumns = 0;
			this._dbSetting.advSqlCmd = "";
			this._dbSetting.rowFormation = AdvOpRowFormation.NormalWithoutJoin;
			this._dbSetting.rowStart = -1;
			this._dbSetting.rowEnd = -1;

			this.advDataInfo.ResetAll();
		}

		public void ResetFilter()
		{
			NofFilteredColumns = 0;
			this._dbSetting.columnFilter.Clear();
		}
		
		/// <summary>
		/// Checks that every unique, constant and effective column still exists in dtPri and that
		/// the column filter lists exactly the current column names. On any mismatch the advanced
		/// settings are cleared without discarding the new data, and true is returned so the caller
		/// can resync the column names.
		/// </summary>
		private bool CheckAndResetIfAdvOpDoNotApply()
		{
			bool advNotApplicable = false;
			
			// Check whether unique columns exist
			foreach (UniqueColumnItem uci in _dbSetting.uniqueColumns)
			{
				if (dtPri.Columns.Contains(uci.name) == false)
				{
					advNotApplicable = true;
					break;
				}
			}

			// Check whether constant columns exist
			if (advNotApplicable == false)
			{
				foreach (ConstantColumnItem cci in _dbSetting.constantColumns)
				{
					if (dtPri.Columns.Contains(cci.name) == false)
					{
						advNotApplicable = true;
						break;
					}
				}
			}

			// Check whether effective columns exist
			if (advNotApplicable == false)
			{
				foreach (EffectiveColumnItem eci in _dbSetting.effectiveColumns)
				{
					if (dtPri.Columns.Contains(eci.name) == false)
					{
						advNotApplicable = true;
						break;
					}
				}
			}

			// Check whether column filter matches with the column names of user internal adv. op
			if (advNotApplicable == false)
			{
				// In advanced mode the filter describes generated columns, so those names must be
				// rebuilt before the comparison.
				if (this.IsAdvProcEnabled == true)
				{
					// Runs BuildAdvSql and the advanced query again when connected, which replaces
					// dtPri, and refills columnNames.
					this.ProcessAll(false);
					if (columnNames.Count != _dbSetting.columnFilter.Count)
					{
						advNotApplicable = true;
					}
					else
					{	// Sizes match, check item match
						foreach (FilterColumnItem fci in _dbSetting.columnFilter)
						{
							if (columnNames.Contains(fci.name) == false)
							{
								advNotApplicable = true;
								break;
							}
						}
					}
				}
				else
				{	// Check whether user filter matches the column names of data
					// Compares only the count and membership, not the order;
					// UpdateColumnNamesFromDbTable later also requires the same order.
					if (dtPri.Columns.Count != _dbSetting.columnFilter.Count)
					{
						advNotApplicable = true;
					}
					else
					{	// Sizes match, check item match
						foreach (FilterColumnItem fci in _dbSetting.columnFilter)
						{
							if (dtPri.Columns.Contains(fci.name) == false)
							{
								advNotApplicable = true;
								break;
							}
						}
					}
				}
			}
			// A message box is shown here, so this check needs a UI thread.
			if (advNotApplicable)
			{
				MessageBox.Show("The currently active advanced database operations cannot be applied to the new data and will be reset!",
				                "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Information);
				ResetAdvancedOp(false);
			}

			return advNotApplicable;
		}

		public bool Connect()
		{
			return Connect(_dbSetting.dbServer,
			               _dbSetting.userId,
			               _dbSetting.passWd,
			               _dbSetting.dbPort);
		}

		/// <summary>
		/// Opens both connections with the same settings and no default database; each caller
		/// selects one later with ChangeDatabase. The settings are stored back into _dbSetting only
		/// after both opens succeed.
		/// </summary>
		public bool Connect(string server, string user, string passwd, string port)
		{
			// An existing pair is closed before being replaced, so repeated Connect calls do not
			// leave the earlier connections open.
			if(connPri != null)
			{
				connPri.Close();
				connSec.Close();
			}

			string connStr = string.Format("server={0}; user id={1}; password={2}; database=; port={3}; pooling=false", server, user, passwd, port);

			try
			{
				connPri = new MySqlConnection(connStr);
				connSec = new MySqlConnection(connStr);
				connPri.Open();
				connSec.Open();
			}
			catch (MySqlException ex)
			{
				// Both handles are set to null so that the next Load attempts a fresh Connect.
				MessageBox.Show("Error connecting to the server: " + ex.Message,
				                "Bummer!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				connPri.Close();
				connPri = null;
				connSec = null;
				return false;
			}
			catch(System.IO.IOException ex)
			{
				MessageBox.Show("Error using the connector: " + ex.Message +
				                "\r\nIt may be that you do not have the connector installed.\r\n" +
				                "Please, install it and try again.", "Bummer!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			_dbSetting.dbServer = server;
			_dbSetting.userId = user;
			_dbSetting.passWd = passwd;
			_dbSetting.dbPort = port;
			return true;
		}

		/// <summary>
		/// Runs a user query into a new dtPri and, on success, records the query and marks user SQL
		/// as executed. On failure the error is shown, dtPri stays empty and false is returned.
		/// </summary>
		public bool ExecSql(string sqlCmd, bool checkAdvOpValidity)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.dtPri = new DataTable();
			
			try
			{
				da = new MySqlDataAdapter(sqlCmd, connPri);
				cb = new MySqlCommandBuilder(da);
				da.Fill(dtPri);
			}
			catch (Exception ex)
			{
				MessageBox.Show("SQL command execution failed: " +
				                ex.Message, "Bummer!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Cursor.Current = Cursors.Default;
				return false;
			}
			
			_dbSetting.userSqlExecuted = true;
			_dbSetting.sqlCmd = sqlCmd;

			// When no advanced operation is active or validation is skipped, the column names and
			// filter are resynced from the new table. When validation runs, they are resynced only
			// if the advanced settings were reset.
			if (IsAdvOpActive && checkAdvOpValidity != false)
			{
				if (CheckAndResetIfAdvOpDoNotApply())
					UpdateColumnNamesFromDbTable();
			}
			else
				UpdateColumnNamesFromDbTable();

			Cursor.Current = Cursors.Default;
			return true;
		}

		/// <summary>
		/// Runs the command BuildAdvSql produced, or the one the user set under manual override,
		/// into a new dtPri.
		/// </summary>
		public bool ExecAdvSql()
		{
			this.dtPri = new DataTable();
	
			try
			{
				da = new MySqlDataAdapter(_dbSetting.advSqlCmd, connPri);
				cb = new MySqlCommandBuilder(da);
				da.Fill(dtPri);
			}
			catch (Exception ex)
			{
				// The extra hint about the merge generator is shown only when the command was
				// generated rather than entered by the user.
				MessageBox.Show((_dbSetting.allowManualOverride ? "" :
				                 "User SQL command complexity exceeds the parsing capabilities of the advanced sql command merge generator.\r\n") +
				                "SQL command execution failed: " + ex.Message, "Bummer!",
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only creates the adapter and command builder for the advanced command without filling
		/// any table; an exception thrown while doing so is reported with the same message as
		/// ExecAdvSql.
		/// </summary>
		public bool VerifyAdvSql()
		{
			try
			{
				da = new MySqlDataAdapter(_dbSetting.advSqlCmd, connPri);
				cb = new MySqlCommandBuilder(da);
			}
			catch (Exception ex)
			{
				MessageBox.Show((_dbSetting.allowManualOverride ? "" :
				                 "User SQL command complexity exceeds the parsing capabilities of the advanced sql command merge generator.\r\n") +
				                "SQL command execution failed: " + ex.Message, "Bummer!",
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		public bool Load()
		{
			return Load(true);
		}

		/// <summary>
		/// Does nothing and returns true unless a user, a database and a table are set; otherwise
		/// it connects on demand and reloads according to the current mode.
		/// </summary>
		public bool Load(bool processAll)
		{
			Cursor.Current = Cursors.WaitCursor;
			opStatus = "";
			bool success = true;
			
			if (_dbSetting.userId != "" && _dbSetting.dbName != "" && _dbSetting.tableName != "")
			{
				// The connection is created lazily; a failed Connect aborts the load and restores
				// the cursor.
				if (connPri == null)
				{
					if (!Connect())
					{
						Cursor.Current = Cursors.Default;
						return false;
					}
				}

				connPri.ChangeDatabase(_dbSetting.dbName);
				
				if (_dbSetting.isAdvProcessingEnabled)
				{
					// The lookup table is loaded only when a target is set. When selection
					// criteria exist and processAll is on, BuildAdvSql loads it itself.
					if (_dbSetting.effectiveColumns.Count > 0 && ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).IsTargetSet())
					{
						if (!((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).IsDataSelectionCriteriaSet() || !processAll)
							LoadSecData();
					}

					if (processAll)
						success = ProcessAll(false);
				}
				else
				{
					// Without user SQL the whole table is read with fullReset off, so the advanced
					// settings survive the reload; otherwise the stored query is rerun without
					// validation.
					if (IsUserSqlExecuted == false)
					{
						FillDirect("SELECT * FROM " + _dbSetting.tableName, true, false);
					}
					else
					{
						success = ExecSql(_dbSetting.sqlCmd, false);
					}
				}
			}

			Cursor.Current = Cursors.Default;
			return success;	
		}

		/// <summary>
		/// Switches the secondary connection to the lookup database named by the first effective
		/// column and reads that whole table into dtSec.
		/// </summary>
		public bool LoadSecData()
		{
			connSec.ChangeDatabase(((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).dbName);
			return FillDirect("SELECT * FROM " + ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).tableName, false);
		}

		/// <summary>
		/// Returns false if the stored command has no ORDER BY. Otherwise it takes the first word
		/// after the last ORDER BY as the sort column, e.g. "... ORDER BY id DESC" gives "id", and
		/// builds onlineSqlCmd from that column's value in the first row of dtPri.
		/// </summary>
		public bool ParseOnlineSettings()
		{
			int startIndex = _dbSetting.sqlCmd.ToUpper().LastIndexOf("ORDER BY");
			if (startIndex < 0)
				return false;

			onlineDbFetchSortColumn = _dbSetting.sqlCmd.Substring(startIndex + "ORDER BY".Length);
			onlineDbFetchSortColumn = onlineDbFetchSortColumn.Trim();
			startIndex = onlineDbFetchSortColumn.IndexOf(" ");

			if (startIndex > 0)
				onlineDbFetchSortColumn = onlineDbFetchSortColumn.Remove(startIndex);

			// With an empty dtPri the limit becomes 0; otherwise the value must convert to an
			// unsigned 64-bit integer or Convert throws.
			onlineDbFetchLimit = dtPri.Rows.Count > 0 ? Convert.ToUInt64(dtPri.Rows[0][onlineDbFetchSortColumn]) : 0;
			onlineSqlCmd = _dbSetting.sqlCmd.Replace("0000", onlineDbFetchLimit.ToString());
			return true;
		}

		/// <summary>
		/// Replaces dtPri with the result of onlineSqlCmd; column names and the filter are not
		/// updated here.
		/// </summary>
		public bool LoadOnline()
		{
			this.dtPri = new DataTable();
			da = new MySqlDataAdapter(onlineSqlCmd, connPri);
			cb = new MySqlCommandBuilder(da);
			da.Fill(dtPri);
			return true;
		}

		/// <summary>
		/// Like the end of ParseOnlineSettings, but it reads dtPri.Rows[0] without checking, so
		/// dtPri must hold at least one row.
		/// </summary>
		public bool UpdateOnlineFetchCriteria()
		{
			onlineDbFetchLimit = Convert.ToUInt64(dtPri.Rows[0][onlineDbFetchSortColumn]);
			onlineSqlCmd = _dbSetting.sqlCmd.Replace("0000", onlineDbFetchLimit.ToString());
			return true;
		}

		/// <summary>
		/// An empty element is replaced by the first effective column's replacement text when that
		/// option is on.
		/// </summary>
		public string Get(int i, int j)
		{
			string retVal = GetDataElement(i, j);

			if (retVal == "" && _dbSetting.effectiveColumns.Count > 0 && ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).replaceMissingComponents)
				retVal = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).replaceComponentsWith;

			if (retVal == "")
				return "";

			return retVal;
		}

		/// <summary>
		/// Same as Get, but an element that is still empty after the replacement returns the
		/// caller's default rep.
		/// </summary>
		public string Get(int i, int j, string rep)
		{
			string retVal = Get(i, j);

			if (retVal == "")
				return rep;

			return retVal;
		}

		/// <summary>
		/// Maps a visible row i and visible column j to a string. In plain mode it reads dtPri
		/// directly. In simple advanced mode column j selects an effective column. In grouped mode
		/// rowMapping gives the group's first row and j selects the component.
		/// </summary>
		public string GetDataElement(int i, int j)
		{
			// The row range is applied here, so callers pass indices from 0 to RowCount - 1.
			if (_dbSetting.rowStart > 0)
				i += _dbSetting.rowStart;

			if (IsAdvProcEnabled == false)
				return dtPri.Rows[i][GetFilteredIndex(j)].ToString();
			
			if (_dbSetting.uniqueColumns.Count == 0)
				return dtPri.Rows[i][((EffectiveColumnItem)_dbSetting.effectiveColumns[GetFilteredIndex(j)]).name].ToString();
			
			string retVal = "";
			j = GetFilteredIndex(j);
			// The group ends where the next mapped group starts, or at the table end for the last
			// one. Example: rowMapping [0,3,5] with 7 rows gives rows 3..4 for logical row 1 and
			// rows 5..6 for logical row 2.
			int nextRow = i + 1 < advDataInfo.rowMapping.Count ? (int)advDataInfo.rowMapping[i + 1] : dtPri.Rows.Count;
			i = (int)advDataInfo.rowMapping[i];

			// Normal grouping reads within one unique-column group; maximizing formations may span
			// several groups, so the collapsed reader is used there.
			if (advDataInfo.indexMapping.Count == 0 || _dbSetting.rowFormation < AdvOpRowFormation.MaximizeWithoutJoin)
				ReturnDataCompIfPossible(i, i + j, nextRow, ref retVal);
			else
				ReturnCollapsedDataCompIfPossible(i, i + j, nextRow, ref retVal);

			return retVal;
		}

		
		/// <summary>
		/// Finds component row2 - row1 of the group starting at row1. With index keys it scans the
		/// group, stopping as soon as the unique values change, for the row whose source column
		/// equals the key. Without keys it reads the row at that offset if it lies before endRow.
		/// </summary>
		private bool ReturnDataCompIfPossible(int row1, int row2, int endRow, ref string retVal)
		{
			retVal = "";
			
			if (row1 < 0 || row2 < 0)
				return false;

			// Example: keys ["1","2"], j=1 searches the group's rows for source value "2" and
			// returns that row's effective value, or "" if the group has none.
			if (advDataInfo.indexMapping.Count > 0)
			{
				int j;
				string searchKey = (string)advDataInfo.indexMapping[row2 - row1];
				for (int i = row1; i < endRow; i++)
				{
					for (j = 0; j < _dbSetting.uniqueColumns.Count; j++)
					{
						// A row whose unique values differ from the group's first row belongs to
						// the next group, so the component is missing.
						if (dtPri.Rows[row1][((UniqueColumnItem)_dbSetting.uniqueColumns[j]).name].ToString() != dtPri.Rows[i][((UniqueColumnItem)_dbSetting.uniqueColumns[j]).name].ToString())
							return false;
					}

					if (dtPri.Rows[i][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).sourceCol].ToString() == searchKey)
					{
						retVal = dtPri.Rows[i][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).name].ToString();
						return true;
					}
				}

				return false;
			}
			else if (row2 < endRow)
			{
				// Positional mode: the component number is the row offset inside the group, e.g.
				// j=1 in rows 3..4 reads row 4.
				retVal = dtPri.Rows[row2][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).name].ToString();
			}
			else
			{
				return false;
			}
		
			return true;
		}
		
		/// <summary>
		/// Like the keyed branch of ReturnDataCompIfPossible, but without the unique-column check,
		/// because a maximized logical row spans several groups up to endRow.
		/// </summary>
		private bool ReturnCollapsedDataCompIfPossible(int row1, int row2, int endRow, ref string retVal)
		{
			retVal = "";
			
			if (row1 < 0 || row2 < 0)
				return false;

			string searchKey = (string)advDataInfo.indexMapping[row2 - row1];
			for (int i = row1; i < endRow; i++)
			{
				if (dtPri.Rows[i][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).sourceCol].ToString() == searchKey)
				{
					retVal = dtPri.Rows[i][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).name].ToString();
					return true;
				}
			}

			return false;
		}


		public string GetColumnName(int i)
		{
			return GetColumnName(i, true);
		}

		/// <summary>
		/// With filtered true, i counts only included columns and is converted to the full index
		/// first.
		/// </summary>
		public string GetColumnName(int i, bool filtered)
		{
			if (filtered)
				i = GetFilteredIndex(i);
			
			return (string)columnNames[i];
		}

		/// <summary>
		/// Converts a visible column index into a full one by counting included columns. Example:
		/// filter [in, out, in], i=1 returns 2. If i exceeds the visible count the result is
		/// TotalColumnCount.
		/// </summary>
		private int GetFilteredIndex(int i)
		{
			int filteredIndex = -1;
			int fullColumnInd;
			for (fullColumnInd = 0; fullColumnInd < TotalColumnCount; fullColumnInd++)
			{
				if (IsColumnIncluded(fullColumnInd))
				{
					if (++filteredIndex == i)
						break;
				}
			}

			return fullColumnInd;
		}

		/// <summary>
		/// Columns beyond the filter's length count as included.
		/// </summary>
		public bool IsColumnIncluded(int i)
		{
			if (_dbSetting.columnFilter.Count <= i)
				return true;
			
			return ((FilterColumnItem)_dbSetting.columnFilter[i]).isIncluded;
		}

		public bool FillDirect(string sqlCmd, bool primary)
		{
			return FillDirect(sqlCmd, primary, true);
		}

		/// <summary>
		/// Fills dtPri or, with primary false, dtSec with the query result. Any exception from Fill
		/// is not caught here and reaches the caller.
		/// </summary>
		public bool FillDirect(string sqlCmd, bool primary, bool fullReset)
		{
			if (primary)
			{
				// A full reset clears the advanced settings; otherwise only the table is replaced
				// and the settings stay.
				if (fullReset)
					Reset();
				else
					this.dtPri = new DataTable();

				da = new MySqlDataAdapter(sqlCmd, connPri);
			}
			else
			{
				this.dtSec = new DataTable();
				da = new MySqlDataAdapter(sqlCmd, connSec);
			}

			cb = new MySqlCommandBuilder(da);
			
			// A primary fill marks the data as a plain table read and resyncs the column names and
			// filter.
			if (primary)
			{
				da.Fill(dtPri);
				_dbSetting.userSqlExecuted = false;
				UpdateColumnNamesFromDbTable();
			}
			else
			{
				da.Fill(dtSec);
			}

			return true;
		}

	
		/// <summary>
		/// Bit flags select the lists to search: 0x01 unique, 0x02 constant, 0x04 effective.
		/// </summary>
		private bool CheckForDuplicates(string colName, int which)
		{
			if ((which & 0x01) != 0)
			{
				foreach (UniqueColumnItem uci in _dbSetting.uniqueColumns)
				{
					if (uci.name == colName)
						return true;
				}
			}
			
			if ((which & 0x02) != 0)
			{
				foreach (ConstantColumnItem cci in _dbSetting.constantColumns)
				{
					if (cci.name == colName)
						return true;
				}
			}
			
			if ((which & 0x04) != 0)
			{
				foreach (EffectiveColumnItem eci in _dbSetting.effectiveColumns)
				{
					if (eci.name == colName)
						return true;
				}
			}
		
			return false;
		}

		/// <summary>
		/// Unique and constant columns both check mask 0x03, so a column cannot be in both lists;
		/// effective columns are checked only against their own list.
		/// </summary>
		public bool AddUniqueColumn(string colName)
		{
			if (CheckForDuplicates(colName, 0x03))
				return false;
			
			_dbSetting.AddUniqueColumn(colName, true);
			return true;
		}

		public bool AddConstantColumn(string colName, string value)
		{
			if (CheckForDuplicates(colName, 0x03))
				return false;
			
			_dbSetting.AddConstantColumn(colName, value);
			return true;
		}

		public bool AddEffectiveColumn(string colName)
		{
			if (CheckForDuplicates(colName, 0x04))
				return false;
			
			_dbSetting.AddEffectiveColumn(colName);
			return true;
		}

		/// <summary>
		/// Builds _dbSetting.advSqlCmd by merging the user query with constant-column conditions,
		/// an optional IN list of lookup ids, and an ORDER BY on the unique columns. Any LIMIT
		/// clause is kept at the end. Sorting by the unique columns first puts each group's rows
		/// next to each other, which BuildAdvancedDataInfo relies on.
		/// </summary>
		private bool BuildAdvSql()
		{
			// Under manual override the user-edited advSqlCmd is used as it is.
			if (_dbSetting.allowManualOverride)
				return true;

			string cndStr = "";

			// With a target and selection rules, the source column is limited to ids of lookup
			// rows whose names match the rules, e.g. ids 3 and 7 give "`src` IN (3,7)".
			if (_dbSetting.effectiveColumns.Count > 0 &&
			    ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).IsTargetSet() &&
			    ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).IsDataSelectionCriteriaSet()
			   )
			{
				LoadSecData();
				cndStr = "`" + ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).sourceCol + "`";
				cndStr += " IN (";

				RegExpProcessor regExp = new RegExpProcessor(((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.dataSelectionItems);

				// Rewinds the parameter cursor; each following call returns the next lookup row
				// that passes the constant-column checks.
				GetParameterName(true);
				string prmName;
				while ((prmName = GetParameterName(false)) != "")
				{
					if (regExp.CheckMatch(prmName))
					{
						cndStr += GetParameterId() + ",";
					}
				}

				// Removes the trailing comma before closing the list.
				cndStr = cndStr.Substring(0, cndStr.Length - 1) + ")";
			}

			string selStr = _dbSetting.sqlCmd;
			string cndConstStr = "";
			string cndSortStr = "";
			string extraStr = "";
			string extraSortStr = "";
			string clauseStr = "";

			// Without user SQL the base query reads the whole configured table.
			if (_dbSetting.userSqlExecuted == false)
				selStr = "SELECT * FROM " + _dbSetting.tableName;

			// Check if the query has a clause that needs to be maintained intact.
			int ind;
			string userSql = _dbSetting.sqlCmd;
			// The text from " LIMIT " on is split off and appended after the generated ORDER BY,
			// so the limit applies to the sorted result.
			if (_dbSetting.userSqlExecuted && (ind = userSql.ToUpper().IndexOf(" LIMIT ")) >= 0)
			{
				clauseStr = userSql.Substring(ind);
				userSql = selStr = userSql.Substring(0, ind);
			}

			// Parse the user sql query
			if (_dbSetting.userSqlExecuted)
			{
				// The user query is split only when conditions must be inserted: before an
				// existing WHERE, or after the table name following FROM.
				if (_dbSetting.constantColumns.Count > 0 || cndStr != "")
				{
					// Example: "SELECT a FROM t WHERE x>1" with constant c=5 and unique u
					// ascending becomes "SELECT a FROM t WHERE `c`=5 AND x>1 ORDER BY `u` ASC".
					if ((ind = userSql.ToUpper().IndexOf("WHERE ")) >= 0)	// If WHERE clause found
					{
						selStr = userSql.Substring(0, ind).Trim();
						extraStr = " AND " + userSql.Substring(ind + "WHERE ".Length).Trim();
					}
					else if ((ind = userSql.ToUpper().IndexOf("FROM ")) >= 0) // If FROM clause is found
					{
						// The first word after FROM is kept as the table name; the rest, such as "
						// ORDER BY z", moves after the inserted conditions.
						selStr = userSql.Substring(0, ind + "FROM ".Length).TrimStart(new char[]{});
						extraStr = userSql.Substring(ind + "FROM ".Length).Trim();
						ind = extraStr.IndexOf(" ");
						if (ind >= 0)
						{
							selStr = selStr + extraStr.Substring(0, ind);
							extraStr = extraStr.Substring(ind);
						}
						else
						{
							selStr += extraStr;
							extraStr = "";
						}
					}
					else 	// Give error and bypass internal adv op
					{
						// The user query is then kept unsplit, so the conditions are appended
						// after its full text.
						MessageBox.Show("SQL command parsing and merge failed.");
					}
				}
			}
			
			// Constant values are inserted as they stand, so a text value must carry its own SQL
			// quotes.
			for (int x = 0; x < _dbSetting.constantColumns.Count; x++)
			{
				if (cndConstStr == "")
					cndConstStr = " WHERE ";
				else
					cndConstStr += " AND ";

				cndConstStr += "`" + ((ConstantColumnItem)_dbSetting.constantColumns[x]).name + "`=";
				cndConstStr += ((ConstantColumnItem)_dbSetting.constantColumns[x]).constValue;
			}

			if (cndStr != "")
			{
				if (cndConstStr == "")
					cndConstStr = " WHERE ";
				else
					cndConstStr += " AND ";

				cndConstStr += cndStr;
			}

			this._dbSetting.advSqlCmd = selStr + cndConstStr + extraStr;

			// An existing ORDER BY is moved after the unique-column keys. Example: "... ORDER BY
			// z" with unique u gives "ORDER BY `u` ASC, z", so grouping order takes priority.
			if (_dbSetting.userSqlExecuted && _dbSetting.uniqueColumns.Count > 0)
			{
				if ((ind = this._dbSetting.advSqlCmd.ToUpper().IndexOf("ORDER BY ")) >= 0)
				{
					extraSortStr = ", " + this._dbSetting.advSqlCmd.Substring(ind + "ORDER BY ".Length).Trim();
					this._dbSetting.advSqlCmd = this._dbSetting.advSqlCmd.Substring(0, ind).Trim();
				}
			}

			for (int x = 0; x < _dbSetting.uniqueColumns.Count; x++)
			{
				if (cndSortStr == "")
					cndSortStr = " ORDER BY ";
				else
					cndSortStr += ", ";

				cndSortStr += "`" + ((UniqueColumnItem)_dbSetting.uniqueColumns[x]).name + "` ";
				cndSortStr += ((UniqueColumnItem)_dbSetting.uniqueColumns[x]).sortAsc ? "ASC" : "DESC";
			}

			this._dbSetting.advSqlCmd += cndSortStr + extraSortStr + clauseStr;
			return true;
		}

		/// <summary>
		/// Rebuilds columnNames from dtPri and sets fullColumnCount. The column filter is kept only
		/// if it lists the same names in the same order; otherwise it is replaced by one that
		/// includes every column, and the filtered count becomes 0.
		/// </summary>
		private void UpdateColumnNamesFromDbTable()
		{
			// When the counts differ, the update is forced at once, which also keeps the index
			// into columnFilter below within range.
			bool forceUpdate = dtPri.Columns.Count == _dbSetting.columnFilter.Count ? false : true;

			this.columnNames.Clear();

			for (int i = 0; i < dtPri.Columns.Count; i++)
			{
				columnNames.Add(this.dtPri.Columns[i].ColumnName);

				if (!forceUpdate && ((FilterColumnItem)this._dbSetting.columnFilter[i]).name != (string)columnNames[i])
					forceUpdate = true;
			}

			this.fullColumnCount = dtPri.Columns.Count;

			if (forceUpdate)
			{
				_dbSetting.columnFilter.Clear();
				
				foreach (string name in columnNames)
					_dbSetting.AddFilterColumn(name, true);
				
				_dbSetting.nofFilteredColumns = 0;
			}
		}

		/// <summary>
		/// Rebuilds the advanced query and data, unless bypassed or not connected, then derives the
		/// column names and count for the active mode. There are four modes: plain, effective
		/// columns by name, grouped with generated names, and grouped with names looked up through
		/// the target table.
		/// </summary>
		public bool ProcessAll(bool bypassSqlExecution)
		{
			opStatus = "";

			if (connPri != null && bypassSqlExecution == false)
			{
				if (BuildAdvSql() == false ||
				    VerifyAdvSql() == false ||
				    ExecAdvSql() == false)
					return false;
			}

			// Without advanced processing the columns are simply those of dtPri.
			if (IsAdvProcEnabled == false)
			{
				UpdateColumnNamesFromDbTable();
				return true;
			}

			columnNames.Clear();

			// Simple operation
			if (_dbSetting.uniqueColumns.Count == 0)
			{	// Non-indexed simple column mapping
				// Simple mapping: each effective column becomes one output column, read row by
				// row.
				for (int x = 0; x < _dbSetting.effectiveColumns.Count; x++)
				{
					columnNames.Add(((EffectiveColumnItem)_dbSetting.effectiveColumns[x]).name);
				}

				fullColumnCount = _dbSetting.effectiveColumns.Count;
			}
			// Advanced operation with column indexing
			else if (((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).sourceCol == "")
			{	// Indexed, automatically generate column names
				// No source column: components are positional and named name_1 to name_dim.
				BuildAdvancedDataInfo();
				for (int x = 0; x < advDataInfo.dim; x++)
				{
					columnNames.Add(((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).name + "_" + (x + 1));
				}

				fullColumnCount = advDataInfo.dim;
			}
			// Advanced operation with column indexing and exploded parameter names
			else if (((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).IsTargetSet() == false)
			{	// Indexed, use index as names
				// Source column without a target: each column is named after its index key, e.g.
				// name_7 for key "7".
				BuildAdvancedDataInfo();
				for (int x = 0; x < advDataInfo.dim; x++)
				{
					columnNames.Add(((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).name + "_" + (string)advDataInfo.indexMapping[x]);
				}

				fullColumnCount = advDataInfo.dim;
			}
			else
			{	// Indexed, exploded parameter names, column names from target parameter names
				// Target mode: each index key is looked up in the targetCol of dtSec, and the
				// matching row's parameter name, plus " [info]" when an info column is set,
				// becomes the column name.
				BuildAdvancedDataInfo();
				int numOfNotFound;
				int numOfAmbiguities = numOfNotFound = 0;

				// Lookup rows must also match every constant column flagged requireOnTarget, if
				// there is any.
				bool requireTargetMatch = false;
				for (int y = 0; y < this._dbSetting.constantColumns.Count; y++)
				{
					if (((ConstantColumnItem)this._dbSetting.constantColumns[y]).requireOnTarget == true)
						requireTargetMatch = true;
				}

				for (int x = 0; x < advDataInfo.dim; x++)
				{
					// Counts the qualifying lookup rows for this key; only the first one names the
					// column.
					int nofTargetsFound = 0;
					int suffix = 1;
					string unambNameSuffix = "";
					for (int ind = 0; ind < dtSec.Rows.Count; ind++)
					{
						if(dtSec.Rows[ind][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetCol].ToString() == (string)advDataInfo.indexMapping[x])
						{	// Target parameter is found (there may be more than a single target)
							int y;
							if (requireTargetMatch)
							{
								for (y = 0; y < this._dbSetting.constantColumns.Count; y++)
								{
									if (((ConstantColumnItem)this._dbSetting.constantColumns[y]).requireOnTarget == true &&
									    dtSec.Rows[ind][((ConstantColumnItem)this._dbSetting.constantColumns[y]).name].ToString() != ((ConstantColumnItem)this._dbSetting.constantColumns[y]).constValue)
									    break;
								}
							}
							else
								y = this._dbSetting.constantColumns.Count;
								
							if (y == this._dbSetting.constantColumns.Count)
							{
								if (nofTargetsFound == 0)
								{	// We need to check that the unique parameter name is indeed unique
									// A name already in use gets _1, _2 and so on until it is
									// unique, e.g. a second "Temp" becomes "Temp_1".
									while (columnNames.Contains(dtSec.Rows[ind][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetPrmNameCol].ToString() +
									                            (((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetAddPrmInfoCol != "" ? " [" + dtSec.Rows[ind][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetAddPrmInfoCol].ToString() + "]" : "") + unambNameSuffix))
									{
										unambNameSuffix = "_" + suffix++;
									}

									columnNames.Add(dtSec.Rows[ind][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetPrmNameCol].ToString() +
									                (((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetAddPrmInfoCol != "" ? " [" + dtSec.Rows[ind][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetAddPrmInfoCol].ToString() + "]" : "") + unambNameSuffix);
								}

								// The suffix state is reset so that the next key starts its own
								// uniqueness check.
								nofTargetsFound++;
								unambNameSuffix = "";
								suffix = 1;
							}
						}
					}

					if (nofTargetsFound > 1)
					{	// Ambiguous naming results in a warning
						numOfAmbiguities += nofTargetsFound - 1;
						// The last entry is this key's name, since exactly one name was added for
						// it; further matches count as ambiguities.
						columnNames[columnNames.Count - 1] = columnNames[columnNames.Count - 1] + "_AMBIGUOUS";
					}
					else if (nofTargetsFound == 0)
					{	// Target parameter names were not found, use placeholder
						// Keeps one column per key even when no lookup row matches, so the names
						// stay aligned with indexMapping.
						columnNames.Add("<Not found_" + (x + 1) + ">");
						numOfNotFound++;
					}
				}

				// Check if names are valid
				if (numOfNotFound == advDataInfo.dim)
					columnNames.Clear();

				// Create names if not available
				if (columnNames.Count == 0)
				{
					// When every key was unmatched, the list was cleared above and name_key
					// defaults are used instead.
					if (notifyOnce)
					{
						MessageBox.Show("No column names were found when using data dependency target?! Default names will be generated.",
						                "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Information);
						notifyOnce = false;
					}
					
					for (int x = 0; x < advDataInfo.dim; x++)
					{
						columnNames.Add(((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).name + "_" + (string)advDataInfo.indexMapping[x]);
					}
				}

				// Set the number of columns
				fullColumnCount = advDataInfo.dim;

				if (numOfAmbiguities > 0)
				{
					this.opStatus += "--WARNING: " + numOfAmbiguities + " ambiguities found when mapping parameter names\r\n";	
				}
			}

			return true;
		}

		/// <summary>
		/// Groups consecutive dtPri rows that share unique-column values into logical rows. It
		/// records each one's first row in rowMapping and each component key in indexMapping, up to
		/// maxDataDim keys, and sets dim and maxDimFound. Returns false, with rowCount 0, when the
		/// optimal index build or a maximizing formation cannot proceed.
		/// </summary>
		public bool BuildAdvancedDataInfo()
		{
			int i, j, nofOverlaps, indexCursor, dataRowCursor;
			nofOverlaps = indexCursor = dataRowCursor = 0;

			ArrayList tempIndexStr = new ArrayList();

			advDataInfo.ResetAll();
			tempIndexStr.Clear();

			int maxDataDim = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).maxDataDim;
			bool newRow = false;
			bool needToRecover = false;
			string mergeIndexCol = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).sourceCol;
			int overlapIndex = 0;

			// Optimal index table: use the most frequent index values
			if (mergeIndexCol != "" && IsOptimalIndexBuildEnabled)
			{
				// Counts how often each integer index value occurs; values must convert to
				// integers and be below the array length.
				int[] indexCounts = new int[500000];

				try
				{
					for (i = 0; i < dtPri.Rows.Count; i++)
					{
						int indexValue = Convert.ToInt32(dtPri.Rows[i][mergeIndexCol].ToString());
						if (indexValue >= indexCounts.GetLength(0))
						{
							MessageBox.Show("Index of value " + indexValue +
							                " was encountered. Optimal index build can only be executed for indices of values less than " +
							                indexCounts.GetLength(0) + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							this.advDataInfo.rowCount = 0;
							return false;
						}

						indexCounts[indexValue]++;
					}
				}
				catch (Exception)
				{
					MessageBox.Show("Optimal index table build cannot be executed unless data dependency indices can be converted to integers.",
					                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.advDataInfo.rowCount = 0;
					return false;
				}

				// Keeps only the values that occur, then takes the first maxDataDim of them in the
				// order IndexItemSorter gives as the key list.
				ArrayList indexItems = new ArrayList();
				for (i = 0; i < indexCounts.GetLength(0); i++)
				{
					if (indexCounts[i] > 0)
						indexItems.Add(new IndexItem(i, indexCounts[i]));
				}

				IComparer sorter = new IndexItemSorter();
				indexItems.Sort(sorter);

				// Set to the number of distinct values; the group scans below can only raise it.
				advDataInfo.maxDimFound = indexItems.Count;

				if (indexItems.Count < maxDataDim)
					maxDataDim = indexItems.Count;

				for (i = 0; i < maxDataDim; i++)
				{
					advDataInfo.indexMapping.Add(((IndexItem)indexItems[i]).id.ToString());
				}
			}

			// Normal pass: each unique-column group becomes exactly one logical row.
			if (mergeIndexCol == "" || _dbSetting.rowFormation < AdvOpRowFormation.MaximizeWithoutJoin)
			{
				for (i = 0; i < dtPri.Rows.Count; i++)
				{
					// newRow stays true while the next row has the same unique values; false marks
					// the last row of the group, and the very last table row keeps true and is
					// closed after the loop.
					newRow = true;
					if (i < dtPri.Rows.Count - 1)
					{
						for (j = 0; j < _dbSetting.uniqueColumns.Count; j++)
						{
							if (dtPri.Rows[i][((UniqueColumnItem)_dbSetting.uniqueColumns[j]).name].ToString() != dtPri.Rows[i + 1][((UniqueColumnItem)_dbSetting.uniqueColumns[j]).name].ToString())
							{
								newRow = false;
								break;
							}
						}
					}

					// Example with maxDataDim 2: rows (A,k1),(A,k2),(B,k1) add keys 1 and 2, close
					// group A as complete at row 0, and leave group B with one key for the end of
					// the loop.
					if (tempIndexStr.Count < maxDataDim + 1 && mergeIndexCol != "")
					{
						// New keys enter the global list only while it has room; later keys are
						// ignored for all rows.
						if (advDataInfo.indexMapping.Count < maxDataDim && advDataInfo.indexMapping.Contains(dtPri.Rows[i][mergeIndexCol].ToString()) == false)
						{
							advDataInfo.indexMapping.Add(dtPri.Rows[i][mergeIndexCol].ToString());
							tempIndexStr.Add(dtPri.Rows[i][mergeIndexCol].ToString());
						}
						else if (advDataInfo.indexMapping.Contains(dtPri.Rows[i][mergeIndexCol].ToString()))
						{
							// A key seen twice in one group is counted as an overlap; only its
							// first value is read by the getters.
							if (tempIndexStr.Contains(dtPri.Rows[i][mergeIndexCol].ToString()))
								nofOverlaps++;
							else if (tempIndexStr.Count < maxDataDim)
								tempIndexStr.Add(dtPri.Rows[i][mergeIndexCol].ToString());
						}
					}
				
					dataRowCursor++;

					// Without a source column every group is passed as complete, since components
					// are positional.
					if (!newRow)
					{
						if (advDataInfo.maxDimFound < dataRowCursor)
							advDataInfo.maxDimFound = dataRowCursor;

						dataRowCursor = 0;
						AddRowMapping(mergeIndexCol == "" ? maxDataDim : tempIndexStr.Count, maxDataDim, indexCursor);
						indexCursor = i + 1;
						tempIndexStr.Clear();
					}
				}
			}
			else
			{
				// Maximizing pass: consecutive groups are merged into one logical row until all
				// maxDataDim keys are filled, and a key repeated across merged groups forces the
				// row to be closed before the current group.
				int possibleOverlaps = 0;
				// Do the overlap detection and two-pass algorithm
				for (i = 0; i < dtPri.Rows.Count; i++)
				{
					newRow = true;
					if (i < dtPri.Rows.Count - 1)
					{
						for (j = 0; j < _dbSetting.uniqueColumns.Count; j++)
						{
							if (dtPri.Rows[i][((UniqueColumnItem)_dbSetting.uniqueColumns[j]).name].ToString() != dtPri.Rows[i + 1][((UniqueColumnItem)_dbSetting.uniqueColumns[j]).name].ToString())
							{
								newRow = false;
								break;
							}
						}
					}

					// possibleOverlaps counts the keys added during the current group, so they can
					// be taken back if this group is moved to the next logical row.
					if (tempIndexStr.Count < maxDataDim + 1)
					{
						if (advDataInfo.indexMapping.Count < maxDataDim && advDataInfo.indexMapping.Contains(dtPri.Rows[i][mergeIndexCol].ToString()) == false)
						{
							advDataInfo.indexMapping.Add(dtPri.Rows[i][mergeIndexCol].ToString());
							tempIndexStr.Add(dtPri.Rows[i][mergeIndexCol].ToString());
							possibleOverlaps++;
						}
						else if (advDataInfo.indexMapping.Contains(dtPri.Rows[i][mergeIndexCol].ToString()))
						{
							if (tempIndexStr.Contains(dtPri.Rows[i][mergeIndexCol].ToString()))
							{
								// A repeated key in a later merged group triggers recovery.
								// Example with maxDataDim 3 and groups A{k1}, B{k1}: at B the row
								// holding A is closed with 1 key, and the scan restarts at B's
								// first row.
								if (indexCursor != overlapIndex)
								{
									needToRecover = true;
									newRow = false;
									i--;
								}
								else
								{
									// A repeat inside the first group of the row cannot be split
									// off, so it is counted; the MaximizeWithoutJoin formation
									// treats it as an error.
									nofOverlaps++; // Count ambiguities

									if (_dbSetting.rowFormation == AdvOpRowFormation.MaximizeWithoutJoin)
									{
										MessageBox.Show("All overlaps on rows must be resolved prior to attempting the `Maximize row completeness without join´ operation.",
										                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
										this.advDataInfo.rowCount = 0;
										return false;
									}
								}
							}
							else
							{
								if (tempIndexStr.Count < maxDataDim)
								{
									tempIndexStr.Add(dtPri.Rows[i][mergeIndexCol].ToString());
									possibleOverlaps++;
								}
							}
						}
					}
				
					dataRowCursor++;

					if (!newRow)
					{
						if (advDataInfo.maxDimFound < dataRowCursor)
							advDataInfo.maxDimFound = dataRowCursor;

						dataRowCursor = 0;

						// A logical row is closed on recovery or once it holds every key;
						// otherwise the next group is merged into it.
						if (needToRecover || ((_dbSetting.rowFormation == AdvOpRowFormation.MaximizeWithoutJoin) && tempIndexStr.Count == maxDataDim))
						{
							// On recovery, the current group's keys are removed from the count of
							// the row being closed.
							AddRowMapping(tempIndexStr.Count - (needToRecover ? possibleOverlaps : 0), maxDataDim, overlapIndex);
							tempIndexStr.Clear();
							
							// The loop's i++ after i-- restarts scanning at the group that caused
							// the overlap.
							if (needToRecover)
							{	// Row is overlapping, do not advance
								i = overlapIndex = indexCursor;
								i--;
							}
							else
							{	// Row is error free, move to next row
								overlapIndex = indexCursor = i + 1;
							}

							needToRecover = false;
						}
						else
						{
							indexCursor = i + 1;
						}

						possibleOverlaps = 0;
					}
				}
			}

			// The last table row never marks a group end inside the loop, so its group's size and
			// mapping are handled here.
			if (advDataInfo.maxDimFound < dataRowCursor)
				advDataInfo.maxDimFound = dataRowCursor;

			// In a maximizing pass an open row that collected no keys is dropped rather than added
			// as an empty row.
			if (dataRowCursor > 0)
			{
				if (mergeIndexCol == "" || _dbSetting.rowFormation < AdvOpRowFormation.MaximizeWithoutJoin)
					AddRowMapping(mergeIndexCol != "" ? tempIndexStr.Count : maxDataDim, maxDataDim, indexCursor);
				else if (tempIndexStr.Count > 0)
					AddRowMapping(tempIndexStr.Count, maxDataDim, overlapIndex);
			}

			if (nofOverlaps > 0)
			{
				this.opStatus += "--WARNING: " + nofOverlaps + " overlapping data dependencies found. Join arithmetics handler not implemented.\r\n";
			}

			// With index keys the dimension is the number of keys; otherwise it is the largest
			// group size, capped at maxDataDim.
			if (mergeIndexCol != "")
				advDataInfo.dim = advDataInfo.indexMapping.Count;
			else if (advDataInfo.maxDimFound < maxDataDim)
				advDataInfo.dim = advDataInfo.maxDimFound;
			else
				advDataInfo.dim = maxDataDim;

			return true;
		}

		/// <summary>
		/// Classifies a logical row as empty, incomplete or complete by its component count and
		/// always counts it in rowCount. Filtered empty or incomplete rows are left out of
		/// rowMapping only, so RowCountNoRange subtracts their counters.
		/// </summary>
		private void AddRowMapping(int nofComponents, int maxDataDim, int firstRow)
		{
			if (nofComponents == 0)
			{
				if (_dbSetting.filterEmptyRows == false)
					advDataInfo.rowMapping.Add(firstRow);

				advDataInfo.nofEmptyRows++;
			}
			else if (nofComponents < maxDataDim)
			{
				if (_dbSetting.filterIncompleteRows == false)
					advDataInfo.rowMapping.Add(firstRow);

				advDataInfo.nofIncompleteRows++;
			}
			else
			{
				advDataInfo.rowMapping.Add(firstRow);
			}

			advDataInfo.rowCount++;
		}

		/// <summary>
		/// Acts as a cursor over dtSec: init rewinds it, and each later call returns the next
		/// lookup row that matches every constant column flagged requireOnTarget, as "name" or
		/// "name [info]". It returns "" once the rows run out.
		/// </summary>
		public string GetParameterName(bool init)
		{
			if (init)
			{
				prmNameIndex = 0;
				return "";
			}

			int ind;
			// The scan resumes after the last returned row, so each lookup row is returned at most
			// once per pass.
			for (ind = prmNameIndex; ind < dtSec.Rows.Count; ind++)
			{
				int y;
				for (y = 0; y < this._dbSetting.constantColumns.Count; y++)
				{
					if (((ConstantColumnItem)this._dbSetting.constantColumns[y]).requireOnTarget == true &&
					    dtSec.Rows[ind][((ConstantColumnItem)this._dbSetting.constantColumns[y]).name].ToString() != ((ConstantColumnItem)this._dbSetting.constantColumns[y]).constValue)
						break;
				}
					
				// y reaches the list length only when no required constant value failed.
				if (y == this._dbSetting.constantColumns.Count)
				{
					prmNameIndex = ind + 1;
					return dtSec.Rows[ind][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetPrmNameCol].ToString() +
						(((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetAddPrmInfoCol != "" ? " [" + dtSec.Rows[ind][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetAddPrmInfoCol].ToString() + "]" : "");
				}
			}
			
			prmNameIndex = ind;
			return "";
		}

		/// <summary>
		/// Returns the target id of the row last returned by GetParameterName, or "" when none has
		/// been returned since the cursor was rewound.
		/// </summary>
		public string GetParameterId()
		{
			if (prmNameIndex > 0)
				return dtSec.Rows[prmNameIndex - 1][((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).targetCol].ToString();
		
			return "";
		}

		
	}
}
