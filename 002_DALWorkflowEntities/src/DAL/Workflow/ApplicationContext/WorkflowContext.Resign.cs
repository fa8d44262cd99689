/*
 * Exposes resignation, disclaimer-signature, request-status and signature-file sets on
 * WorkflowContext and adds GetSqlQueryScalar, which runs raw SQL on the context's own connection
 * and current transaction and returns a single value.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System.Data;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<ResignationRequest> ResignationRequests { get; set; }
        public DbSet<ResignationRequestSignature> ResignationRequestSignatures { get; set; }
        public DbSet<ResignationReason> ResignationReasons { get; set; }
        public DbSet<DisclaimerRequestSignature> DisclaimerRequestSignatures { get; set; }
        public DbSet<WfRequestStatus> WfRequestStatuses { get; set; }
        public DbSet<RequestSignaturesFile> RequestSignaturesFiles { get; set; }

        /// <summary>The first column of the first row of the query, null when it has no row.</summary>
        public object GetSqlQueryScalar(string query)
        {
            var connection = Database.GetDbConnection();
            // A connection opened here stays open until CloseConnection is called or the context
            // is disposed; one already open is reused as it is.
            if (connection.State != ConnectionState.Open)
                Database.OpenConnection();
            // Only the command is disposed; the connection belongs to the context.
            using var command = connection.CreateCommand();
            command.CommandText = query;
            // Null when no transaction was begun; otherwise the command joins it and sees its
            // uncommitted writes.
            command.Transaction = Database.CurrentTransaction?.GetDbTransaction();
            // A SQL NULL in the first column comes back as DBNull.Value, not null.
            return command.ExecuteScalar();
        }
    }
}
