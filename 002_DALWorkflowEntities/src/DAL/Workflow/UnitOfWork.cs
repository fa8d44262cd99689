using DAL.Workflow.ApplicationContext;
using SharedKernel.Global.Log;
using System;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork : IDisposable
    {
        LogData LogData { get; set; }
        int Commit();
    }

    /// <summary>
    /// The repositories of one request over one WorkflowContext, saved together by Commit.
    /// </summary>
    public partial class UnitOfWork : IUnitOfWork
    {
        private readonly WorkflowContext _context;

        public UnitOfWork(WorkflowContext context)
        {
            _context = context;
        }

        public LogData LogData { get; set; }

        public int Commit() => _context.SaveChanges();

        public void Dispose() => _context.Dispose();
    }
}
