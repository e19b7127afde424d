#pragma warning disable 1591

namespace Pelmevia.Generated {
	using System;
	using System.Data.Common;
	using System.Data.SqlClient;
	using Pelmevia.DataAccess;

	/// <summary>
	/// Maps rows of listing_template_link: four numeric columns and one date, with no identity
	/// column.
	/// </summary>
	public class WtListingTemplateLink:WtTableObject
	{
		/// <summary>
		/// Passed to SetTableName by the constructor. Being const, its value is built into any
		/// caller that references it, so changing it needs those callers rebuilt too.
		/// </summary>
		public const string dbTableName="listing_template_link";

		/// <summary>
		/// The same constant registers the column in the constructor and keys every get and set in
		/// the matching property, so the string must match the database column name exactly.
		/// </summary>
		public const string cnListingSeqNo="listing_seq_no";
		public const string cnTemplateId="template_id";
		public const string cnDateAdded="date_added";
		public const string cnAddedBy="added_by";
		public const string cnRecordStatus="record_status";

		/// <summary>
		/// Passes false and an empty identity column name. WtUsers and WtMediaType instead pass
		/// true and their id column.
		/// </summary>
		public WtListingTemplateLink() {
			SetTableName(dbTableName);
			SetIdentity(false);
			SetIdentityColumn("");
			// AddField takes the type code as an int, which is why each WtTableField.WpDataType
			// member is cast.
			AddField(cnListingSeqNo,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnTemplateId,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnDateAdded,(int)WtTableField.WpDataType.WpDateTime);
			AddField(cnAddedBy,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnRecordStatus,(int)WtTableField.WpDataType.WpNumber);
		}

		/// <summary>
		/// Getter and setter go straight to the base class by column name. This class has no
		/// backing field, so the value lives only in the field store of WtTableObject.
		/// </summary>
		public int ListingSeqNo {
			get { return GetFieldValueAsInt(cnListingSeqNo); }
			set { SetFieldValue(cnListingSeqNo,value); }
		}
		public int TemplateId {
			get { return GetFieldValueAsInt(cnTemplateId); }
			set { SetFieldValue(cnTemplateId,value); }
		}
		public DateTime DateAdded {
			get { return GetFieldValueAsDateTime(cnDateAdded); }
			set { SetFieldValue(cnDateAdded,value); }
		}
		public int AddedBy {
			get { return GetFieldValueAsInt(cnAddedBy); }
			set { SetFieldValue(cnAddedBy,value); }
		}
		public int RecordStatus {
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus,value); }
		}

		/// <summary>
		/// Runs the SQL built by GetRetrieveSql on a connection chosen by WtDbConnectionMgr. Every
		/// element of the result is a new instance, so this object's own fields are not overwritten
		/// by the rows read.
		/// </summary>
		public WtListingTemplateLink[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Same query, but run on the caller's connection and transaction. This lets the read take
		/// part in that transaction and see rows it has written but not yet committed.
		/// </summary>
		public WtListingTemplateLink[] RetrieveArray(SqlConnection sqlConn,SqlTransaction sqlTran) {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,sqlTran,GetRetrieveSql()));
		}

		/// <summary>
		/// Builds one new instance from a single row. PopulateArray passes indexes 0 to RowCount-1,
		/// so nRow is zero-based.
		/// </summary>
		public static WtListingTemplateLink PopulateObject(WtSqlResults sqlResults,int nRow) {
			WtListingTemplateLink targetObject=new WtListingTemplateLink();
			targetObject.Populate(sqlResults,nRow);
			return targetObject;
		}

		/// <summary>
		/// Sizes the array to RowCount and fills slot i from row i. For example, 3 rows give a
		/// length-3 array filled from rows 0, 1 and 2, and 0 rows give an empty array rather than
		/// null. Being static, it also maps a WtSqlResults that a caller got from its own query.
		/// </summary>
		public static WtListingTemplateLink[] PopulateArray(WtSqlResults sqlResults) {
			WtListingTemplateLink[] targetArray=new WtListingTemplateLink[sqlResults.RowCount];
			for(int i=0;i<sqlResults.RowCount;i++) {
				targetArray[i]=new WtListingTemplateLink();
				targetArray[i].Populate(sqlResults,i);
			}
			return targetArray;
		}

		/// <summary>
		/// Creating the target through the constructor gives it the same table name and field list
		/// before CopyFields moves the values across from this object.
		/// </summary>
		public WtListingTemplateLink Clone() {
			WtListingTemplateLink targetObject=new WtListingTemplateLink();
			this.CopyFields(targetObject);
			return targetObject;
		}
	}
	
	/// <summary>
	/// Maps the users table, where user_id is the identity column. This is the only class here
	/// whose property transforms a value on the way in and out.
	/// </summary>
	public class WtUsers:WtTableObject
	{
		public const string dbTableName="users";

		public const string cnUserId="user_id";
		public const string cnLastName="last_name";
		public const string cnFirstName="first_name";
		public const string cnTitle="title";
		public const string cnDepartment="department";
		public const string cnManager="manager";
		public const string cnUserLogon="user_logon";
		public const string cnUserPassword="user_password";
		public const string cnChangedPassword="changed_password";
		public const string cnRecordStatus="record_status";
		public const string cnCompanyId="company_id";
		public const string cnDateUpdated="date_updated";

		public WtUsers() {
			SetTableName(dbTableName);
			// Marks user_id as the identity column. It is still registered as an ordinary field
			// below, so UserId can read it.
			SetIdentity(true);
			SetIdentityColumn(cnUserId);
			AddField(cnUserId,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnLastName,(int)WtTableField.WpDataType.WpText);
			AddField(cnFirstName,(int)WtTableField.WpDataType.WpText);
			AddField(cnTitle,(int)WtTableField.WpDataType.WpText);
			AddField(cnDepartment,(int)WtTableField.WpDataType.WpText);
			AddField(cnManager,(int)WtTableField.WpDataType.WpText);
			AddField(cnUserLogon,(int)WtTableField.WpDataType.WpText);
			// The password column is the only field in this file registered with the extra true
			// argument.
			AddField(cnUserPassword,(int)WtTableField.WpDataType.WpText,true);
			AddField(cnChangedPassword,(int)WtTableField.WpDataType.WpBool);
			AddField(cnRecordStatus,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnCompanyId,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnDateUpdated,(int)WtTableField.WpDataType.WpDateTime);
		}

		/// <summary>
		/// UserId reads the identity column value held in the field store.
		/// </summary>
		public int UserId {
			get { return GetFieldValueAsInt(cnUserId); }
			set { SetFieldValue(cnUserId,value); }
		}
		public string LastName {
			get { return GetFieldValueAsString(cnLastName); }
			set { SetFieldValue(cnLastName,value); }
		}
		public string FirstName {
			get { return GetFieldValueAsString(cnFirstName); }
			set { SetFieldValue(cnFirstName,value); }
		}
		public string Title {
			get { return GetFieldValueAsString(cnTitle); }
			set { SetFieldValue(cnTitle,value); }
		}
		public string Department {
			get { return GetFieldValueAsString(cnDepartment); }
			set { SetFieldValue(cnDepartment,value); }
		}
		public string Manager {
			get { return GetFieldValueAsString(cnManager); }
			set { SetFieldValue(cnManager,value); }
		}
		public string UserLogon {
			get { return GetFieldValueAsString(cnUserLogon); }
			set { SetFieldValue(cnUserLogon,value); }
		}
		/// <summary>
		/// The setter stores Encrypt(value) and the getter returns Decrypt of what is stored. So
		/// the field store, and the table through it, holds only the encrypted form while callers
		/// see the plain value. Write only through this property: a value put in with
		/// SetFieldValue(cnUserPassword, ...) directly would reach the getter's Decrypt without
		/// having passed through Encrypt.
		/// </summary>
		public string UserPassword {
			get { return Decrypt(GetFieldValueAsString(cnUserPassword)); }
			set { SetFieldValue(cnUserPassword,Encrypt(value)); }
		}
		public bool ChangedPassword {
			get { return GetFieldValueAsBool(cnChangedPassword); }
			set { SetFieldValue(cnChangedPassword,value); }
		}
		public int RecordStatus {
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus,value); }
		}
		public int CompanyId {
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId,value); }
		}
		/// <summary>
		/// DateUpdated is typed as DateTime and read through GetFieldValueAsDateTime, like the date
		/// columns of the other classes.
		/// </summary>
		public DateTime DateUpdated {
			get { return GetFieldValueAsDateTime(cnDateUpdated); }
			set { SetFieldValue(cnDateUpdated,value); }
		}

		/// <summary>
		/// Rows come back holding the password column exactly as the table stores it. UserPassword
		/// decrypts it on every read rather than once at load time.
		/// </summary>
		public WtUsers[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Transaction-bound form of the retrieval above, with the same mapping of rows to new
		/// WtUsers objects.
		/// </summary>
		public WtUsers[] RetrieveArray(SqlConnection sqlConn,SqlTransaction sqlTran) {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,sqlTran,GetRetrieveSql()));
		}

		public static WtUsers PopulateObject(WtSqlResults sqlResults,int nRow) {
			WtUsers targetObject=new WtUsers();
			targetObject.Populate(sqlResults,nRow);
			return targetObject;
		}

		/// <summary>
		/// Each WtUsers made here runs its own constructor, so every element has the full
		/// twelve-field layout before Populate fills it from row i.
		/// </summary>
		public static WtUsers[] PopulateArray(WtSqlResults sqlResults) {
			WtUsers[] targetArray=new WtUsers[sqlResults.RowCount];
			for(int i=0;i<sqlResults.RowCount;i++) {
				targetArray[i]=new WtUsers();
				targetArray[i].Populate(sqlResults,i);
			}
			return targetArray;
		}

		/// <summary>
		/// The clone receives the stored password field, meaning its encrypted form. Its
		/// UserPassword getter therefore decrypts to the same plain value as the source.
		/// </summary>
		public WtUsers Clone() {
			WtUsers targetObject=new WtUsers();
			this.CopyFields(targetObject);
			return targetObject;
		}
	}
	
	/// <summary>
	/// Maps user_privileges: a numeric user id, a text security code and a record status, with no
	/// identity column.
	/// </summary>
	public class WtUserPrivileges:WtTableObject
	{
		public const string dbTableName="user_privileges";

		public const string cnUserId="user_id";
		public const string cnSecurityCode="security_code";
		public const string cnRecordStatus="record_status";

		public WtUserPrivileges() {
			SetTableName(dbTableName);
			SetIdentity(false);
			SetIdentityColumn("");
			AddField(cnUserId,(int)WtTableField.WpDataType.WpNumber);
			// The security code is held as text, so comparisons against it are string comparisons.
			AddField(cnSecurityCode,(int)WtTableField.WpDataType.WpText);
			AddField(cnRecordStatus,(int)WtTableField.WpDataType.WpNumber);
		}

		public int UserId {
			get { return GetFieldValueAsInt(cnUserId); }
			set { SetFieldValue(cnUserId,value); }
		}
		public string SecurityCode {
			get { return GetFieldValueAsString(cnSecurityCode); }
			set { SetFieldValue(cnSecurityCode,value); }
		}
		public int RecordStatus {
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus,value); }
		}

		/// <summary>
		/// Returns one WtUserPrivileges per row returned by the query, or an empty array when the
		/// query returns none.
		/// </summary>
		public WtUserPrivileges[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public WtUserPrivileges[] RetrieveArray(SqlConnection sqlConn,SqlTransaction sqlTran) {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,sqlTran,GetRetrieveSql()));
		}

		public static WtUserPrivileges PopulateObject(WtSqlResults sqlResults,int nRow) {
			WtUserPrivileges targetObject=new WtUserPrivileges();
			targetObject.Populate(sqlResults,nRow);
			return targetObject;
		}

		/// <summary>
		/// Same row-to-instance mapping as the other classes. Element i always comes from result
		/// row i, so the array keeps the order of the result set.
		/// </summary>
		public static WtUserPrivileges[] PopulateArray(WtSqlResults sqlResults) {
			WtUserPrivileges[] targetArray=new WtUserPrivileges[sqlResults.RowCount];
			for(int i=0;i<sqlResults.RowCount;i++) {
				targetArray[i]=new WtUserPrivileges();
				targetArray[i].Populate(sqlResults,i);
			}
			return targetArray;
		}

		/// <summary>
		/// The copy is a separate instance, so changing its fields leaves this object's field store
		/// as it was.
		/// </summary>
		public WtUserPrivileges Clone() {
			WtUserPrivileges targetObject=new WtUserPrivileges();
			this.CopyFields(targetObject);
			return targetObject;
		}
	}
	
	/// <summary>
	/// Maps routes, which has no identity column. It uses the same listing_seq_no column name as
	/// listing_template_link, linking routes to a listing by that number.
	/// </summary>
	public class WtRoutes:WtTableObject
	{
		public const string dbTableName="routes";

		public const string cnListingSeqNo="listing_seq_no";
		public const string cnRouteCode="route_code";
		public const string cnRouteName="route_name";
		public const string cnDateAdded="date_added";
		public const string cnRecordStatus="record_status";

		public WtRoutes() {
			SetTableName(dbTableName);
			SetIdentity(false);
			SetIdentityColumn("");
			// The listing sequence number is numeric while the route code beside it is text.
			AddField(cnListingSeqNo,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnRouteCode,(int)WtTableField.WpDataType.WpText);
			AddField(cnRouteName,(int)WtTableField.WpDataType.WpText);
			AddField(cnDateAdded,(int)WtTableField.WpDataType.WpDateTime);
			AddField(cnRecordStatus,(int)WtTableField.WpDataType.WpNumber);
		}

		public int ListingSeqNo {
			get { return GetFieldValueAsInt(cnListingSeqNo); }
			set { SetFieldValue(cnListingSeqNo,value); }
		}
		public string RouteCode {
			get { return GetFieldValueAsString(cnRouteCode); }
			set { SetFieldValue(cnRouteCode,value); }
		}
		public string RouteName {
			get { return GetFieldValueAsString(cnRouteName); }
			set { SetFieldValue(cnRouteName,value); }
		}
		public DateTime DateAdded {
			get { return GetFieldValueAsDateTime(cnDateAdded); }
			set { SetFieldValue(cnDateAdded,value); }
		}
		public int RecordStatus {
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus,value); }
		}

		/// <summary>
		/// Retrieval follows the shared pattern: SQL from GetRetrieveSql, then one new WtRoutes per
		/// row.
		/// </summary>
		public WtRoutes[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public WtRoutes[] RetrieveArray(SqlConnection sqlConn,SqlTransaction sqlTran) {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,sqlTran,GetRetrieveSql()));
		}

		public static WtRoutes PopulateObject(WtSqlResults sqlResults,int nRow) {
			WtRoutes targetObject=new WtRoutes();
			targetObject.Populate(sqlResults,nRow);
			return targetObject;
		}

		/// <summary>
		/// A result with no rows makes a zero-length array, so callers can loop over it without a
		/// null check.
		/// </summary>
		public static WtRoutes[] PopulateArray(WtSqlResults sqlResults) {
			WtRoutes[] targetArray=new WtRoutes[sqlResults.RowCount];
			for(int i=0;i<sqlResults.RowCount;i++) {
				targetArray[i]=new WtRoutes();
				targetArray[i].Populate(sqlResults,i);
			}
			return targetArray;
		}

		/// <summary>
		/// The copy starts from a freshly constructed WtRoutes, so it has the routes table name and
		/// five-field layout before CopyFields runs.
		/// </summary>
		public WtRoutes Clone() {
			WtRoutes targetObject=new WtRoutes();
			this.CopyFields(targetObject);
			return targetObject;
		}
	}
	
	/// <summary>
	/// Maps media_type, where media_type_id is the identity column. The id is also registered as a
	/// field so MediaTypeId can read it.
	/// </summary>
	public class WtMediaType:WtTableObject
	{
		public const string dbTableName="media_type";

		public const string cnMediaTypeId="media_type_id";
		public const string cnMediaTypeName="media_type_name";
		public const string cnMediaTypeDescription="media_type_description";
		public const string cnRecordStatus="record_status";

		public WtMediaType() {
			SetTableName(dbTableName);
			// Identity setting is true here, matching WtUsers, unlike the link, privilege, route,
			// option and filter tables.
			SetIdentity(true);
			SetIdentityColumn(cnMediaTypeId);
			AddField(cnMediaTypeId,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnMediaTypeName,(int)WtTableField.WpDataType.WpText);
			AddField(cnMediaTypeDescription,(int)WtTableField.WpDataType.WpText);
			AddField(cnRecordStatus,(int)WtTableField.WpDataType.WpNumber);
		}

		public int MediaTypeId {
			get { return GetFieldValueAsInt(cnMediaTypeId); }
			set { SetFieldValue(cnMediaTypeId,value); }
		}
		public string MediaTypeName {
			get { return GetFieldValueAsString(cnMediaTypeName); }
			set { SetFieldValue(cnMediaTypeName,value); }
		}
		public string MediaTypeDescription {
			get { return GetFieldValueAsString(cnMediaTypeDescription); }
			set { SetFieldValue(cnMediaTypeDescription,value); }
		}
		public int RecordStatus {
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus,value); }
		}

		/// <summary>
		/// Returns new WtMediaType objects and leaves the one it was called on unchanged.
		/// </summary>
		public WtMediaType[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public WtMediaType[] RetrieveArray(SqlConnection sqlConn,SqlTransaction sqlTran) {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,sqlTran,GetRetrieveSql()));
		}

		public static WtMediaType PopulateObject(WtSqlResults sqlResults,int nRow) {
			WtMediaType targetObject=new WtMediaType();
			targetObject.Populate(sqlResults,nRow);
			return targetObject;
		}

		/// <summary>
		/// For a result with 5 rows, the loop runs with i from 0 to 4 and makes 5 separate
		/// instances.
		/// </summary>
		public static WtMediaType[] PopulateArray(WtSqlResults sqlResults) {
			WtMediaType[] targetArray=new WtMediaType[sqlResults.RowCount];
			for(int i=0;i<sqlResults.RowCount;i++) {
				targetArray[i]=new WtMediaType();
				targetArray[i].Populate(sqlResults,i);
			}
			return targetArray;
		}

		public WtMediaType Clone() {
			WtMediaType targetObject=new WtMediaType();
			this.CopyFields(targetObject);
			return targetObject;
		}
	}
	
	/// <summary>
	/// Maps app_options: thirteen columns with no identity column. The user id and company id sit
	/// alongside the option's code, type, text, flags and value.
	/// </summary>
	public class WtAppOption:WtTableObject
	{
		public const string dbTableName="app_options";

		public const string cnUserId="user_id";
		public const string cnCode="code";
		public const string cnType="type";
		public const string cnName="name";
		public const string cnDescription="description";
		public const string cnToolTip="tool_tip";
		public const string cnFlag="flag";
		public const string cnAdmin="admin";
		/// <summary>
		/// OptionValue is handled as a string whatever the Type column holds.
		/// </summary>
		public const string cnOptionValue="option_value";
		public const string cnOptionSection="option_section";
		public const string cnRecordStatus="record_status";
		public const string cnCompanyId="company_id";
		/// <summary>
		/// max_length is registered as a number and exposed as an int through MaxLength.
		/// </summary>
		public const string cnMaxLength="max_length";

		public WtAppOption() {
			SetTableName(dbTableName);
			SetIdentity(false);
			SetIdentityColumn("");
			AddField(cnUserId,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnCode,(int)WtTableField.WpDataType.WpText);
			AddField(cnType,(int)WtTableField.WpDataType.WpText);
			AddField(cnName,(int)WtTableField.WpDataType.WpText);
			AddField(cnDescription,(int)WtTableField.WpDataType.WpText);
			AddField(cnToolTip,(int)WtTableField.WpDataType.WpText);
			// Flag and Admin are the two boolean columns and are read through GetFieldValueAsBool.
			AddField(cnFlag,(int)WtTableField.WpDataType.WpBool);
			AddField(cnAdmin,(int)WtTableField.WpDataType.WpBool);
			AddField(cnOptionValue,(int)WtTableField.WpDataType.WpText);
			AddField(cnOptionSection,(int)WtTableField.WpDataType.WpText);
			AddField(cnRecordStatus,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnCompanyId,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnMaxLength,(int)WtTableField.WpDataType.WpNumber);
		}

		public int UserId {
			get { return GetFieldValueAsInt(cnUserId); }
			set { SetFieldValue(cnUserId,value); }
		}
		public string Code {
			get { return GetFieldValueAsString(cnCode); }
			set { SetFieldValue(cnCode,value); }
		}
		public string Type {
			get { return GetFieldValueAsString(cnType); }
			set { SetFieldValue(cnType,value); }
		}
		public string Name {
			get { return GetFieldValueAsString(cnName); }
			set { SetFieldValue(cnName,value); }
		}
		public string Description {
			get { return GetFieldValueAsString(cnDescription); }
			set { SetFieldValue(cnDescription,value); }
		}
		public string ToolTip {
			get { return GetFieldValueAsString(cnToolTip); }
			set { SetFieldValue(cnToolTip,value); }
		}
		public bool Flag {
			get { return GetFieldValueAsBool(cnFlag); }
			set { SetFieldValue(cnFlag,value); }
		}
		public bool Admin {
			get { return GetFieldValueAsBool(cnAdmin); }
			set { SetFieldValue(cnAdmin,value); }
		}
		public string OptionValue {
			get { return GetFieldValueAsString(cnOptionValue); }
			set { SetFieldValue(cnOptionValue,value); }
		}
		public string OptionSection {
			get { return GetFieldValueAsString(cnOptionSection); }
			set { SetFieldValue(cnOptionSection,value); }
		}
		public int RecordStatus {
			get { return GetFieldValueAsInt(cnRecordStatus); }
			set { SetFieldValue(cnRecordStatus,value); }
		}
		public int CompanyId {
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId,value); }
		}
		public int MaxLength {
			get { return GetFieldValueAsInt(cnMaxLength); }
			set { SetFieldValue(cnMaxLength,value); }
		}

		/// <summary>
		/// Each returned WtAppOption carries all thirteen columns of its row.
		/// </summary>
		public WtAppOption[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public WtAppOption[] RetrieveArray(SqlConnection sqlConn,SqlTransaction sqlTran) {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,sqlTran,GetRetrieveSql()));
		}

		public static WtAppOption PopulateObject(WtSqlResults sqlResults,int nRow) {
			WtAppOption targetObject=new WtAppOption();
			targetObject.Populate(sqlResults,nRow);
			return targetObject;
		}

		/// <summary>
		/// Static mapping from any result set to WtAppOption objects, one per row in result order.
		/// </summary>
		public static WtAppOption[] PopulateArray(WtSqlResults sqlResults) {
			WtAppOption[] targetArray=new WtAppOption[sqlResults.RowCount];
			for(int i=0;i<sqlResults.RowCount;i++) {
				targetArray[i]=new WtAppOption();
				targetArray[i].Populate(sqlResults,i);
			}
			return targetArray;
		}

		/// <summary>
		/// The clone has the same option values as this object but a separate field store.
		/// </summary>
		public WtAppOption Clone() {
			WtAppOption targetObject=new WtAppOption();
			this.CopyFields(targetObject);
			return targetObject;
		}
	}
	
	/// <summary>
	/// Maps report_filters: a report id and a filter index, both numeric, with two text name
	/// columns and no identity column.
	/// </summary>
	public class WtReportFilters:WtTableObject
	{
		public const string dbTableName="report_filters";

		public const string cnRptId="rpt_id";
		public const string cnRptFilterIndex="rpt_filter_index";
		public const string cnRptFilterName="rpt_filter_name";
		public const string cnRptFilterNameShow="rpt_filter_name_show";

		public WtReportFilters() {
			SetTableName(dbTableName);
			SetIdentity(false);
			SetIdentityColumn("");
			AddField(cnRptId,(int)WtTableField.WpDataType.WpNumber);
			// The filter index is numeric, so RptFilterIndex returns an int.
			AddField(cnRptFilterIndex,(int)WtTableField.WpDataType.WpNumber);
			AddField(cnRptFilterName,(int)WtTableField.WpDataType.WpText);
			AddField(cnRptFilterNameShow,(int)WtTableField.WpDataType.WpText);
		}

		public int RptId {
			get { return GetFieldValueAsInt(cnRptId); }
			set { SetFieldValue(cnRptId,value); }
		}
		public int RptFilterIndex {
			get { return GetFieldValueAsInt(cnRptFilterIndex); }
			set { SetFieldValue(cnRptFilterIndex,value); }
		}
		public string RptFilterName {
			get { return GetFieldValueAsString(cnRptFilterName); }
			set { SetFieldValue(cnRptFilterName,value); }
		}
		/// <summary>
		/// RptFilterNameShow is a second text name column, held apart from rpt_filter_name.
		/// </summary>
		public string RptFilterNameShow {
			get { return GetFieldValueAsString(cnRptFilterNameShow); }
			set { SetFieldValue(cnRptFilterNameShow,value); }
		}

		/// <summary>
		/// Runs the query built by GetRetrieveSql and wraps each row in a new WtReportFilters.
		/// </summary>
		public WtReportFilters[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Lets the filter read share the caller's connection and transaction.
		/// </summary>
		public WtReportFilters[] RetrieveArray(SqlConnection sqlConn,SqlTransaction sqlTran) {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn,sqlTran,GetRetrieveSql()));
		}

		public static WtReportFilters PopulateObject(WtSqlResults sqlResults,int nRow) {
			WtReportFilters targetObject=new WtReportFilters();
			targetObject.Populate(sqlResults,nRow);
			return targetObject;
		}

		/// <summary>
		/// Allocates the array to RowCount before the loop, so its length always equals the number
		/// of rows returned.
		/// </summary>
		public static WtReportFilters[] PopulateArray(WtSqlResults sqlResults) {
			WtReportFilters[] targetArray=new WtReportFilters[sqlResults.RowCount];
			for(int i=0;i<sqlResults.RowCount;i++) {
				targetArray[i]=new WtReportFilters();
				targetArray[i].Populate(sqlResults,i);
			}
			return targetArray;
		}

		/// <summary>
		/// The clone comes from the constructor with the report_filters table name and four fields
		/// already registered, and then receives this object's values through CopyFields.
		/// </summary>
		public WtReportFilters Clone() {
			WtReportFilters targetObject=new WtReportFilters();
			this.CopyFields(targetObject);
			return targetObject;
		}
	}
	
}
#pragma warning restore 1591
