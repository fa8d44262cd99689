/*
 * Reads and updates finger-area log records with Dapper. Each method opens its own SqlConnection
 * from ConnectionManager.BranchConnectionString, and the injected WorkflowContext is kept only so
 * it can be disposed. SaveFingerAreaLogInProjects sets a log's project and unit codes and adds its
 * task rows. GetById loads one log and its tasks. GetEmployeeFingerprintsOutsideProject lists
 * checkpoint entries whose log still has no project and unit, so a successful save removes that
 * log's entries from this list.
 */
using DAL.Workflow.ApplicationContext;
using System;
using DAL.Workflow.Models;
using DAL.Workflow.IRepositories.AttendanceRequests;
using Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SharedKernel.Global;
using System.Data.SqlClient;

namespace DAL.Workflow.Repositories.AttendanceRequests
{
    public class FingerprintsOutsideProjectRepo : IFingerprintsOutsideProjectRepo, IDisposable
    {
        /// <summary>
        /// Owned by the repository: disposing the repository disposes the context. It is set to
        /// null afterwards so a second Dispose call does nothing.
        /// </summary>
        protected WorkflowContext _context;
        public FingerprintsOutsideProjectRepo(WorkflowContext context)
        {
            _context = context;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the context only when called with true, and returns early if it is already
        /// gone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;

            _context.Dispose();
            _context = null;
        }

        public bool SaveFingerAreaLogInProjects(FingerAreaLogsModel fingerAreaLogs)
        {

            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionManager.BranchConnectionString))
                {

                    // The log update and its task rows are saved together or not at all.
                    connection.Open();
                    using var transaction = connection.BeginTransaction();

                    StringBuilder strInsertFingerAreaLog = new StringBuilder();
                    {
                        strInsertFingerAreaLog.Append("update FingerAreaLogs set FingerAreaProjectsCode=@FingerAreaProjectsCode ,FingerAreaUnitCode=@FingerAreaUnitCode where  FingerAreaLogId=@FingerAreaLogId");
                    }
                    connection.Execute(strInsertFingerAreaLog.ToString(), new { fingerAreaLogs.FingerAreaProjectsCode, fingerAreaLogs.FingerAreaUnitCode, fingerAreaLogs.FingerAreaLogId }, transaction);

                    // A null or empty task list skips the insert, and the log update alone is
                    // committed. Task rows are only added here, never deleted.
                    if (fingerAreaLogs.FingerAreaLogTasks!=null&& fingerAreaLogs.FingerAreaLogTasks.Count > 0)
                    {
                        StringBuilder strInsertFingerAreaLogTasks = new StringBuilder();
                        DynamicParameters taskParameters = new DynamicParameters();
                        taskParameters.Add("FingerAreaLogId", fingerAreaLogs.FingerAreaLogId);
                        // Each task gets its own numbered parameter while all tasks share
                        // @FingerAreaLogId. For example, two tasks produce @PositionTasksCode0 and
                        // @PositionTasksCode1 in one batch.
                        int taskIndex = 0;
                        foreach (FingerAreaLogTasksModel val in fingerAreaLogs.FingerAreaLogTasks)
                        {

                            strInsertFingerAreaLogTasks.Append(string.Format("INSERT [dbo].[FingerAreaLogTasks] ( [FingerAreaLogId], [PositionTasksCode]) VALUES ( @FingerAreaLogId, @PositionTasksCode{0})", taskIndex));
                            taskParameters.Add("PositionTasksCode" + taskIndex, val.PositionTasksCode);
                            taskIndex++;

                          
                        }
                        // The whole batch of inserts runs in one round trip inside the same
                        // transaction as the update.
                        connection.Execute(strInsertFingerAreaLogTasks.ToString(), taskParameters, transaction);

                    }






                    // True means both statements ran with no exception; the count of rows touched
                    // is never checked. Any exception gives false, and the uncommitted
                    // transaction is rolled back when it is disposed.
                    transaction.Commit();
                    return true;
                }

            }
            catch (Exception)
            {

            }

            // Reached only after a caught exception, which is discarded without logging.
            return false;

        }

        /// <summary>
        /// The id is compared with LoginId, not FingerAreaLogId. When several logs share a LoginId,
        /// only the first returned row is used. Returns null when none match.
        /// </summary>
        public FingerAreaLogsModel GetById(int id)
        {

            using (SqlConnection connection = new SqlConnection(ConnectionManager.BranchConnectionString))
            {

                StringBuilder strFingerAreaLog = new StringBuilder();

                strFingerAreaLog.Append("select * from FingerAreaLogs WHERE LoginId=@LoginId");


                FingerAreaLogsModel workflowSetting = connection.Query<FingerAreaLogsModel>(strFingerAreaLog.ToString(), new { LoginId = id }).FirstOrDefault();

                if (workflowSetting != null)
                {
                    StringBuilder strFingerAreaLogTasks = new StringBuilder();
                    strFingerAreaLogTasks.Append("select * from FingerAreaLogTasks WHERE FingerAreaLogId=@FingerAreaLogId");
                    List<FingerAreaLogTasksModel> logTasksList = connection.Query<FingerAreaLogTasksModel>(strFingerAreaLogTasks.ToString(), new { workflowSetting.FingerAreaLogId }).ToList();
                    // Tasks are assigned only when some exist, so a log without tasks keeps the
                    // model's default FingerAreaLogTasks value.
                    if (logTasksList.Count > 0)
                        workflowSetting.FingerAreaLogTasks = logTasksList;
                }

                
                return workflowSetting;
            }
        }

        public List<EmployeeFingerAreaPointgModel> GetEmployeeFingerprintsOutsideProject(int? employeeCode, DateTime? srchDate)
        {
            using (var con = new SqlConnection(ConnectionManager.BranchConnectionString))
            {

                StringBuilder strSql = new StringBuilder();
                DynamicParameters parameters = new DynamicParameters();
                strSql.Append("select empFingerArea.FingerAreaCode,");
                strSql.Append(" FingerAreaCheckPointLogCode,empFingerArea.EmployeeCode,empFingerArea.CheckDateTime,emp.Name EmployeeNameEn,emp.Arabic_Name EmployeeNameAr,emp.PositionCode as 'PositionCode'");
                strSql.Append(" from FingerAreaLogs as FingerLogs ");
                // The Employees join is nested inside this join, so the ON clause two lines down
                // links logs to checkpoint entries by LoginId = FingerAreaCheckPointLogCode.
                strSql.Append(" inner join  FingerAreaCheckPointLogs as empFingerArea");
                
                strSql.Append(" inner join Employees as emp on emp.EmployeeCode=empFingerArea.EmployeeCode ");
                strSql.Append(" on FingerLogs.LoginId=empFingerArea.FingerAreaCheckPointLogCode ");

                // A log counts as outside a project only when both codes are null.
                strSql.Append(" WHERE FingerLogs.FingerAreaProjectsCode is Null and FingerLogs.FingerAreaUnitCode  is Null ");
                // A null employee code leaves the query unfiltered by employee.
                if (employeeCode != null)
                {
                    strSql.Append(" and empFingerArea.EmployeeCode=@EmployeeCode");
                    parameters.Add("EmployeeCode", employeeCode);

                }
                // DateTime.MinValue is treated the same as no date.
                if (srchDate.HasValue && (srchDate ?? DateTime.MinValue) > DateTime.MinValue)
                {
                    // Both sides are compared as dates, so any check time on that calendar day
                    // matches. The parameter is sent as a yyyy-MM-dd string.
                    strSql.Append(" AND CONVERT(DATE, CheckDateTime) = @SrchDate");
                    parameters.Add("SrchDate", srchDate?.ToString("yyyy-MM-dd"));

                }


                // Rows map onto the model by the column aliases, such as EmployeeNameEn and
                // EmployeeNameAr.
                return con.Query<EmployeeFingerAreaPointgModel>(strSql.ToString(), parameters).ToList();
            }
        }

    }
}
