/*
 * Holds one comment record and loads it from a DataRow. The DataRow constructor passes the row to
 * LoadFromRow, which copies each column that is not DBNull into the matching property through
 * Convert. It then sets the inherited PersistStatus from the row's PersistStatus column. Columns
 * that are DBNull are skipped, so nullable properties and strings stay null, and the two plain int
 * properties, Cmt_ID and Cmt_Response, stay 0. Properties are plain pass-throughs to their backing
 * fields with no checks.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
  public class PelneLor_Comment:ModelBase {
 #region Private Members
    /// <summary>
    /// Plain int, unlike most fields here, so a record whose ID column is DBNull cannot be told
    /// apart from one whose stored ID is 0.
    /// </summary>
    private int _cmt_id ;
    private int? _cmt_type ;
    private string _cmt_username ;
    private int? _cmt_isreguser ;
    private string _cmt_email ;
    private string _cmt_contentuserqq ;
    private string _cmt_contentusermsn ;
    private int? _cmt_score ;
    private string _cmt_content ;
    private string _cmt_tag ;
    private string _cmt_contentlist ;
    private DateTime? _cmt_contenttime ;
    private string _cmt_revert ;
    private int? _cmt_commentedid ;
    private string _cmt_revertname ;
    private DateTime? _cmt_reverttime ;
    private int? _cmt_standnum ;
    private int? _cmt_opposenum ;
    private int? _cmt_flower ;
    private int? _cmt_egg ;
    private int? _cmt_auditingstate ;
    private string _cmt_ip ;
    /// <summary>
    /// Plain int like _cmt_id: a DBNull column leaves it at 0 on a new object.
    /// </summary>
    private int _cmt_response ;
    private string _cmt_title ;

		#endregion

		#region Constructor
		public PelneLor_Comment(){}
		/// <summary>
		/// LoadFromRow is protected, so code outside this class and its subclasses fills an
		/// instance from a row only through this constructor.
		/// </summary>
		public PelneLor_Comment(DataRow row){LoadFromRow(row);}
		#endregion
		
		#region Public Properties

    public int Cmt_ID {
			get{ return _cmt_id; }
			set{ _cmt_id=value;}
    }

    public int? Cmt_Type {
			get{ return _cmt_type; }
			set{ _cmt_type=value;}
    }

    public string Cmt_UserName {
			get{ return _cmt_username; }
			set{ _cmt_username=value;}
    }

    public int? Cmt_IsRegUser {
			get{ return _cmt_isreguser; }
			set{ _cmt_isreguser=value;}
    }

    public string Cmt_Email {
			get{ return _cmt_email; }
			set{ _cmt_email=value;}
    }

    public string Cmt_ContentUserQQ {
			get{ return _cmt_contentuserqq; }
			set{ _cmt_contentuserqq=value;}
    }

    public string Cmt_ContentUserMSN {
			get{ return _cmt_contentusermsn; }
			set{ _cmt_contentusermsn=value;}
    }

    public int? Cmt_Score {
			get{ return _cmt_score; }
			set{ _cmt_score=value;}
    }

    public string Cmt_Content {
			get{ return _cmt_content; }
			set{ _cmt_content=value;}
    }

    public string Cmt_Tag {
			get{ return _cmt_tag; }
			set{ _cmt_tag=value;}
    }

    public string Cmt_ContentList {
			get{ return _cmt_contentlist; }
			set{ _cmt_contentlist=value;}
    }

    public DateTime? Cmt_ContentTime {
			get{ return _cmt_contenttime; }
			set{ _cmt_contenttime=value;}
    }

    public string Cmt_Revert {
			get{ return _cmt_revert; }
			set{ _cmt_revert=value;}
    }

    public int? Cmt_CommentedID {
			get{ return _cmt_commentedid; }
			set{ _cmt_commentedid=value;}
    }

    public string Cmt_RevertName {
			get{ return _cmt_revertname; }
			set{ _cmt_revertname=value;}
    }

    public DateTime? Cmt_RevertTime {
			get{ return _cmt_reverttime; }
			set{ _cmt_reverttime=value;}
    }

    public int? Cmt_StandNum {
			get{ return _cmt_standnum; }
			set{ _cmt_standnum=value;}
    }

    public int? Cmt_OpposeNum {
			get{ return _cmt_opposenum; }
			set{ _cmt_opposenum=value;}
    }

    public int? Cmt_flower {
			get{ return _cmt_flower; }
			set{ _cmt_flower=value;}
    }

    public int? Cmt_egg {
			get{ return _cmt_egg; }
			set{ _cmt_egg=value;}
    }

    public int? Cmt_AuditingState {
			get{ return _cmt_auditingstate; }
			set{ _cmt_auditingstate=value;}
    }

    public string Cmt_IP {
			get{ return _cmt_ip; }
			set{ _cmt_ip=value;}
    }

    public int Cmt_Response {
			get{ return _cmt_response; }
			set{ _cmt_response=value;}
    }

    public string Cmt_Title {
			get{ return _cmt_title; }
			set{ _cmt_title=value;}
    }
		#endregion
		
	
		
		#region Public Methods
		/// <summary>
		/// Every column listed here, plus PersistStatus, must exist in the row's table, or the
		/// indexer throws ArgumentException. Skipped DBNull columns leave the property as it was,
		/// so a reused object keeps its old values. Convert.ToInt32 accepts any convertible value:
		/// a decimal 3.6 rounds to 4, and the string "12" becomes 12. It throws FormatException or
		/// OverflowException on text or numbers it cannot fit into Int32.
		/// </summary>
		protected void LoadFromRow(DataRow row){
			if(!row["Cmt_ID"].Equals(DBNull.Value))Cmt_ID=Convert.ToInt32(row["Cmt_ID"]);
			if(!row["Cmt_Type"].Equals(DBNull.Value))Cmt_Type=Convert.ToInt32(row["Cmt_Type"]);
			if(!row["Cmt_UserName"].Equals(DBNull.Value))Cmt_UserName=Convert.ToString(row["Cmt_UserName"]);
			if(!row["Cmt_IsRegUser"].Equals(DBNull.Value))Cmt_IsRegUser=Convert.ToInt32(row["Cmt_IsRegUser"]);
			if(!row["Cmt_Email"].Equals(DBNull.Value))Cmt_Email=Convert.ToString(row["Cmt_Email"]);
			if(!row["Cmt_ContentUserQQ"].Equals(DBNull.Value))Cmt_ContentUserQQ=Convert.ToString(row["Cmt_ContentUserQQ"]);
			if(!row["Cmt_ContentUserMSN"].Equals(DBNull.Value))Cmt_ContentUserMSN=Convert.ToString(row["Cmt_ContentUserMSN"]);
			if(!row["Cmt_Score"].Equals(DBNull.Value))Cmt_Score=Convert.ToInt32(row["Cmt_Score"]);
			if(!row["Cmt_Content"].Equals(DBNull.Value))Cmt_Content=Convert.ToString(row["Cmt_Content"]);
			if(!row["Cmt_Tag"].Equals(DBNull.Value))Cmt_Tag=Convert.ToString(row["Cmt_Tag"]);
			if(!row["Cmt_ContentList"].Equals(DBNull.Value))Cmt_ContentList=Convert.ToString(row["Cmt_ContentList"]);
			// A stored DateTime value is returned unchanged; a string value is parsed with the
			// current culture's date format, so the same text may read differently on servers with
			// other culture settings.
			if(!row["Cmt_ContentTime"].Equals(DBNull.Value))Cmt_ContentTime=Convert.ToDateTime(row["Cmt_ContentTime"]);
			if(!row["Cmt_Revert"].Equals(DBNull.Value))Cmt_Revert=Convert.ToString(row["Cmt_Revert"]);
			if(!row["Cmt_CommentedID"].Equals(DBNull.Value))Cmt_CommentedID=Convert.ToInt32(row["Cmt_CommentedID"]);
			if(!row["Cmt_RevertName"].Equals(DBNull.Value))Cmt_RevertName=Convert.ToString(row["Cmt_RevertName"]);
			if(!row["Cmt_RevertTime"].Equals(DBNull.Value))Cmt_RevertTime=Convert.ToDateTime(row["Cmt_RevertTime"]);
			if(!row["Cmt_StandNum"].Equals(DBNull.Value))Cmt_StandNum=Convert.ToInt32(row["Cmt_StandNum"]);
			if(!row["Cmt_OpposeNum"].Equals(DBNull.Value))Cmt_OpposeNum=Convert.ToInt32(row["Cmt_OpposeNum"]);
			if(!row["Cmt_flower"].Equals(DBNull.Value))Cmt_flower=Convert.ToInt32(row["Cmt_flower"]);
			if(!row["Cmt_egg"].Equals(DBNull.Value))Cmt_egg=Convert.ToInt32(row["Cmt_egg"]);
			if(!row["Cmt_AuditingState"].Equals(DBNull.Value))Cmt_AuditingState=Convert.ToInt32(row["Cmt_AuditingState"]);
			if(!row["Cmt_IP"].Equals(DBNull.Value))Cmt_IP=Convert.ToString(row["Cmt_IP"]);
			if(!row["Cmt_Response"].Equals(DBNull.Value))Cmt_Response=Convert.ToInt32(row["Cmt_Response"]);
			if(!row["Cmt_Title"].Equals(DBNull.Value))Cmt_Title=Convert.ToString(row["Cmt_Title"]);

			 // Read with no DBNull check. The unboxing cast succeeds only when the value is boxed
			 // as EnumPersistStatus or as that enum's underlying integer type. DBNull or any other
			 // type throws InvalidCastException, and a row without this column fails in the
			 // indexer before the cast.
			 PersistStatus=(EnumPersistStatus)row["PersistStatus"];
		} 

		#endregion
  }
}
