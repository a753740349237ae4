using System;
using System.Data;
using System.Data.SqlClient;

/// <summary>A row of [USER]; GetModel loads it, or leaves the defaults when there is none.</summary>
public class USER
{
    public string USERNAME = "";
    public int ROLEID;
    public string DEPARTID = "";
    public string DEPARTNAME = "";
    public int DEPARTJB;
    public int DEPARTFL;

    public void GetModel(int USERID)
    {
        DataSet ds = DbHelperSQL.Query("select * from [USER] where USERID=@USERID", new SqlParameter("@USERID", USERID));
        if (ds.Tables[0].Rows.Count == 0)
            return;
        DataRow row = ds.Tables[0].Rows[0];
        USERNAME = row["USERNAME"].ToString();
        ROLEID = Convert.ToInt32(row["ROLEID"]);
        DEPARTID = row["Depart_id"].ToString();
        DEPARTNAME = row["Depart_name"].ToString();
        DEPARTJB = Convert.ToInt32(row["DEPARTJB"]);
        DEPARTFL = Convert.ToInt32(row["DEPARTFL"]);
    }
}

/// <summary>A row of ROLE.</summary>
public class ROLE
{
    public int ROLEID;
    public string ROLENAME = "";

    public void GetModel(int ROLEID)
    {
        DataSet ds = DbHelperSQL.Query("select * from ROLE where ROLEID=@ROLEID", new SqlParameter("@ROLEID", ROLEID));
        if (ds.Tables[0].Rows.Count == 0)
            return;
        this.ROLEID = ROLEID;
        ROLENAME = ds.Tables[0].Rows[0]["ROLENAME"].ToString();
    }
}

/// <summary>A row of MODULE: the menu's groups (MODULE_FATHERID 0) and pages.</summary>
public class MODULE
{
    public int MODULEID;
    public string MODULE_NAME = "";
    public int? MODULE_FATHERID;
    public string MODULE_IMAGE = "";
    public string MODULE_URL = "";
    public string MODULE_CS = "";

    public void GetModel(int MODULEID)
    {
        DataSet ds = DbHelperSQL.Query("select * from MODULE where MODULEID=@MODULEID", new SqlParameter("@MODULEID", MODULEID));
        if (ds.Tables[0].Rows.Count == 0)
            return;
        DataRow row = ds.Tables[0].Rows[0];
        this.MODULEID = MODULEID;
        MODULE_NAME = row["MODULE_NAME"].ToString();
        MODULE_FATHERID = row["MODULE_FATHERID"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["MODULE_FATHERID"]);
        MODULE_IMAGE = row["MODULE_IMAGE"].ToString();
        MODULE_URL = row["MODULE_URL"].ToString();
        MODULE_CS = row["MODULE_CS"].ToString();
    }
}

/// <summary>The rights of the roles: which modules each role may use.</summary>
public class Authority
{
    /// <summary>The rows that match the condition, columns ID, ROLEID, MODULEID in that order.</summary>
    public DataSet GetList(string strWhere)
    {
        return DbHelperSQL.Query("select ID,ROLEID,MODULEID from Authority where " + strWhere);
    }
}
