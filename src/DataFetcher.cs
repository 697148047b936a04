/*
 * Runs MySQL queries over a single connection that the first query opens and that stays open until
 * CloseConnection is called. ExecuteTable and ExecuteScalar catch every exception and report it
 * through the ref error number and message instead of throwing.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace GenericDBManipulation {
    public class DataFetcher {
        private MySqlConnection objCon;

        public DataFetcher(string strConString) {
            objCon = new MySqlConnection(strConString);
        }

        private MySqlCommand GetCommand(string strQuery) {
            if (objCon.State != ConnectionState.Open)
                objCon.Open();
            // Rewrites a leading Exec into MySQL call syntax, so "Exec GetUser 5, 'a'" becomes
            // "CALL GetUser(5, 'a')" and "Exec GetUser" becomes "CALL GetUser()", while any other
            // text passes through unchanged.
            return new MySqlCommand(Regex.Replace(strQuery.Trim(), @"^Exec\s+(\w+)\s*(.*)$", "CALL $1($2)", RegexOptions.IgnoreCase | RegexOptions.Singleline), objCon);
        }

        public DataTable ExecuteTable(string strQuery, ref int iErrNo, ref string strErr, int iTimeout) {
            DataTable dt = new DataTable();
            try
            {
                MySqlCommand objCmd = GetCommand(strQuery);
                objCmd.CommandTimeout = iTimeout;
                new MySqlDataAdapter(objCmd).Fill(dt);
            }
            catch (Exception ex)
            {
                // On failure iErrNo becomes -1 and the returned table may be empty; on success
                // iErrNo and strErr keep whatever the caller passed in.
                iErrNo = -1;
                strErr = ex.Message;
            }
            return dt;
        }

        public object ExecuteScalar(string strQuery, ref int iErrNo, ref string strErr) {
            try
            {
                return GetCommand(strQuery).ExecuteScalar();
            }
            catch (Exception ex)
            {
                iErrNo = -1;
                strErr = ex.Message;
                return null;
            }
        }

        public void CloseConnection() {
            objCon.Close();
        }
    }
}
