/*
 * Adds the overtime repositories and several helpers to the unit of work. Five repositories are
 * built lazily and cached, as in the other parts. The final-signature repository and every helper
 * from WF_A_OverTimeRequestsDA on are instead created anew on each read of their property. Two
 * helpers get only the context's database connection, not the context itself.
 */
using DAL.Workflow.AdministrativeRequests;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using DAL.Workflow.Repositories;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IOverTimeRequestRepo OverTimeRequestRepo { get; }
        IOverTimeTypeRepo OverTimeTypeRepo { get; }
        IOverTimeRequestSignatureRepo OverTimeRequestSignatureRepo { get; }
        IOverTimeRequestFinalSignatureRepo OverTimeRequestFinalSignatureRepo { get; }
        /// <summary>
        /// The symphony request and signature repositories sit beside the plain ones;
        /// WFOvertimeTable names which signature table applies.
        /// </summary>
        IOverTimeSymphonyRequestRepo OverTimeSymphonyRequestRepo { get; }
        IOverTimeSymphonyRequestSignatureRepo OverTimeSymphonyRequestSignatureRepo { get; }
        WF_A_OverTimeRequestsDA WF_A_OverTimeRequestsDA { get; }
        WF_A_RecomendationDetailsDA WF_A_RecomendationDetailsDA { get; }
        IRepository<DisplayLog> DisplayLogRepo { get; }
        Administrative_OverTimeRequest_Repository Administrative_OverTimeRequest_Repository { get; }
        IRepository<ScannerFile> ScannerFileRepo { get; }
    }

    public partial class UnitOfWork
    {
        private OverTimeRequestRepo _overTimeRequestRepo;
        private OverTimeTypeRepo _overTimeTypeRepo;
        private OverTimeRequestSignatureRepo _overTimeRequestSignatureRepo;
        private OverTimeSymphonyRequestRepo _overTimeSymphonyRequestRepo;
        private OverTimeSymphonyRequestSignatureRepo _overTimeSymphonyRequestSignatureRepo;

        public IOverTimeRequestRepo OverTimeRequestRepo => _overTimeRequestRepo ??= new OverTimeRequestRepo(_context);
        public IOverTimeTypeRepo OverTimeTypeRepo => _overTimeTypeRepo ??= new OverTimeTypeRepo(_context);
        public IOverTimeRequestSignatureRepo OverTimeRequestSignatureRepo => _overTimeRequestSignatureRepo ??= new OverTimeRequestSignatureRepo(_context);
        /// <summary>
        /// There is no backing field here: every read builds a new repository, so state kept on the
        /// instance does not survive between reads. Its changes still go to the shared _context.
        /// </summary>
        public IOverTimeRequestFinalSignatureRepo OverTimeRequestFinalSignatureRepo => new OverTimeRequestFinalSignatureRepo(_context);
        public IOverTimeSymphonyRequestRepo OverTimeSymphonyRequestRepo => _overTimeSymphonyRequestRepo ??= new OverTimeSymphonyRequestRepo(_context);
        public IOverTimeSymphonyRequestSignatureRepo OverTimeSymphonyRequestSignatureRepo => _overTimeSymphonyRequestSignatureRepo ??= new OverTimeSymphonyRequestSignatureRepo(_context);

        /// <summary>
        /// This helper gets the context's DbConnection rather than the context. GetDbConnection
        /// neither opens nor disposes that connection. Work done over it bypasses the context's
        /// change tracker, so CommitTransaction does not audit it.
        /// </summary>
        public WF_A_OverTimeRequestsDA WF_A_OverTimeRequestsDA => new WF_A_OverTimeRequestsDA(_context.Database.GetDbConnection());
        public WF_A_RecomendationDetailsDA WF_A_RecomendationDetailsDA => new WF_A_RecomendationDetailsDA(_context);
        public Administrative_OverTimeRequest_Repository Administrative_OverTimeRequest_Repository => new Administrative_OverTimeRequest_Repository(_context.Database.GetDbConnection());
        /// <summary>
        /// These generic repositories are new on each read, but they still share _context.
        /// </summary>
        public IRepository<DisplayLog> DisplayLogRepo => new Repository<DisplayLog>(_context);
        public IRepository<ScannerFile> ScannerFileRepo => new Repository<ScannerFile>(_context);

    }
}
