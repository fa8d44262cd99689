/*
 * Configures the Workflow web API host. ConfigureServices copies connection, path and mail
 * settings from the "ConnectionData" configuration section into ConnectionManager and
 * AppConfiguration. It then registers MVC with FluentValidation, the SQL Server WorkflowContext,
 * Hangfire storage and server, AutoMapper, Swagger, the unit of work, the validators and the
 * application services. Configure builds the request pipeline: an inline middleware writes values
 * from the request headers into ConnectionManager, rebuilds the connection strings and applies
 * pending migrations before any later step runs. ConnectionManager is written once at startup and
 * again at the start of every request.
 */
using API.Workflow.Filters;
using AutoMapper;
using BLL.Workflow;
using BLL.Workflow._Mapper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using FluentValidation;
using FluentValidation.AspNetCore;
using Hangfire;
using Hangfire.SqlServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi.Models;
using System;
using System.Linq;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow._IAppServices.Academic;
using BLL.Workflow._IAppServices.AttendanceRequests;
using BLL.Workflow._IAppServices.BasicData;
using BLL.Workflow._IAppServices.General;
using BLL.Workflow._IAppServices.RecruitRequests;
using BLL.Workflow.AppServices;
using BLL.Workflow.AppServices.AdministrativeRequests;
using BLL.Workflow.AppServices.Academic;
using BLL.Workflow.AppServices.AttendanceRequests;
using BLL.Workflow.AppServices.BasicData;
using BLL.Workflow.AppServices.General;
using BLL.Workflow.AppServices.RecruitRequests;
using SharedKernel.Global;
using SharedKernel.Global.Middleware;
using DALTATO.ExtensionMethods.Models;
using Microsoft.AspNetCore.Localization;
using Swashbuckle.AspNetCore.Swagger;
using FluentValidation.Results;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.AdministrativeRequests;
using Models.Workflow.RecruitRequests;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.General;
using Models.Workflow.AttendanceRequests.Dto;
using Microsoft.EntityFrameworkCore.Infrastructure;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;

namespace API.Workflow
{
    /// <summary>
    /// The ASP.NET Core host calls ConfigureServices first and Configure second. Configure depends
    /// on the static settings that ConfigureServices has already set.
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// Reads configuration on every access, so a configuration reload is picked up. It never
        /// reflects the per-request "dbServer" header.
        /// </summary>
        public string ServerName => Configuration.GetValue<string>("ConnectionData:ServerName");

        /// <summary>
        /// Like ServerName, this always comes from configuration and not from the "dbName" header.
        /// The DbContext options and the Hangfire storage are built from these two properties.
        /// </summary>
        public string Database => Configuration.GetValue<string>("ConnectionData:Database");

        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            // These two values must be set before SetAppConnectionString and
            // SetPayrollConnectionString run, because those calls build their strings from the
            // ConnectionManager fields.
            ConnectionManager.dbServer = Configuration.GetValue<string>("ConnectionData:ServerName");
            ConnectionManager.dbName = Configuration.GetValue<string>("ConnectionData:Database");
            // When "dbClientServer" is missing or blank, the client server falls back to the main
            // server just assigned. For example, ServerName "srv1" with no dbClientServer gives
            // dbClientServer "srv1".
            string? dbClientServer = Configuration.GetValue<string>("ConnectionData:dbClientServer");
            ConnectionManager.dbClientServer = !string.IsNullOrWhiteSpace(dbClientServer) ? dbClientServer : ConnectionManager.dbServer;
            ConnectionManager.SetAppConnectionString();
            ConnectionManager.SetPayrollConnectionString();
            AppConfiguration.ErpPhysicalPath = Configuration.GetValue<string>("ConnectionData:ErpPhysicalPath");
            AppConfiguration.ErpPublishURL = Configuration.GetValue<string>("ConnectionData:ErpPublishURL").Trim();
            var syncHRApproval = Configuration.GetValue<string>("ConnectionData:SyncHRApproval")?.Trim();
            // A missing or blank setting gives false. Otherwise Convert.ToBoolean accepts only
            // "true" or "false", case-insensitive, and any other text throws at startup.
            AppConfiguration.SyncHRApproval = !string.IsNullOrWhiteSpace(syncHRApproval) ? Convert.ToBoolean(syncHRApproval) : false; ;

            var crystaReportUrl = Configuration.GetValue<string>("ConnectionData:CrystalReportUrl");
            // A null or empty setting is stored as string.Empty, so later readers never see null
            // here.
            AppConfiguration.CrystalReportUrl = string.IsNullOrEmpty(crystaReportUrl) ? string.Empty : crystaReportUrl.Trim();
            AppConfiguration.MailPickupDirectory = Configuration.GetValue<string>("ConnectionData:MailPickupDirectory");
            AppConfiguration.MailFrom = Configuration.GetValue<string>("ConnectionData:MailFrom");
           
            services.AddMvc(opt =>
                {
                }).SetCompatibilityVersion(CompatibilityVersion.Version_3_0).AddViewLocalization(
                       LanguageViewLocationExpanderFormat.Suffix).AddFluentValidation(fv =>
                          {
                              // With this false, DataAnnotations validation does not run after the
                              // FluentValidation validators, so only the IValidator<T>
                              // registrations from AddValidator decide model state.
                              fv.RunDefaultMvcValidationAfterFluentValidationExecutes = false;
                              // Nested DTO properties are validated too, using whichever validator
                              // is registered for the child type.
                              fv.ImplicitlyValidateChildProperties = true;
                          });

            // The context is transient while its options are scoped. The connection string passed
            // here is built from ServerName and Database and does not use the request headers.
            // "Migrations.Workflow" is the assembly searched for migrations, which MigrateAsync
            // applies later.
            services.AddDbContext<WorkflowContext>(options =>
                options.UseSqlServer(ConnectionStringData.GetConnectionString(null, ServerName, Database), x => { x.MigrationsAssembly("Migrations.Workflow"); })
                , ServiceLifetime.Transient, ServiceLifetime.Scoped);

            // Hangfire keeps its jobs in the same SQL Server database as WorkflowContext.
            // PrepareSchemaIfNecessary lets it create its own tables on first use.
            services.AddHangfire(configuration => configuration
                    .SetDataCompatibilityLevel(CompatibilityLevel.Version_170)
                     .UseSimpleAssemblyNameTypeSerializer()
                    .UseRecommendedSerializerSettings()
                    .UseSqlServerStorage(ConnectionStringData.GetConnectionString(null, ServerName, Database), new SqlServerStorageOptions
                    {
                        CommandBatchMaxTimeout = TimeSpan.FromMinutes(5),
                        SlidingInvisibilityTimeout = TimeSpan.FromMinutes(5),
                        QueuePollInterval = TimeSpan.Zero,
                        UseRecommendedIsolationLevel = true,
                        DisableGlobalLocks = true,
                        EnableHeavyMigrations = true,
                        PrepareSchemaIfNecessary = true,
                        JobExpirationCheckInterval = TimeSpan.FromMinutes(30)
                    }));
            services.AddHangfireServer(options =>
            {
                // Five workers per processor, capped at 20. For example, 2 processors give 10
                // workers, and 8 processors give min(40, 20) = 20.
                options.WorkerCount = Math.Min(Environment.ProcessorCount * 5, 20);
                // This server only picks up jobs enqueued to "default" or "critical". Jobs in any
                // other queue wait for a server that listens to it.
                options.Queues = new[] { "default", "critical" };
                options.ServerTimeout = TimeSpan.FromMinutes(5);
                options.SchedulePollingInterval = TimeSpan.FromSeconds(15);
                options.HeartbeatInterval = TimeSpan.FromSeconds(30);
                options.ServerCheckInterval = TimeSpan.FromMinutes(1);
                options.CancellationCheckInterval = TimeSpan.FromSeconds(5);
                options.ShutdownTimeout = TimeSpan.FromMinutes(5);
            });
            services.AddControllersWithViews().AddNewtonsoftJson(options =>
            {
                // Object cycles, such as navigation properties pointing back to a parent, are
                // skipped during serialization instead of throwing.
                options.SerializerSettings.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
            });

            services.AddControllers();
            // Loads the AutoMapping profile explicitly and also scans Startup's assembly for
            // further profiles.
            services.AddAutoMapper(c => { c.AddProfile<AutoMapping>(); }, typeof(Startup));

            // Scoped, so all app services resolved in one request share a single unit of work.
            services.AddScoped<IUnitOfWork, UnitOfWork>();
            // integration
            services.AddScoped<IIntegrationManagerForCore, IntegrationManagerForCore>();
            AddValidator(services);
            AddAppServices(services);
            services.AddSwaggerGen(c =>
            {
                // The "v1" document name must match the path segment used in SwaggerEndpoint
                // below.
                c.SwaggerDoc("v1", new OpenApiInfo { Version = "v1", Title = "Workflow API", Description = "A simple example For Workflow Web API", });
            });
        }
       
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            // SerializeAsV2 makes the generated document use the Swagger 2.0 format rather than
            // OpenAPI 3.
            app.UseSwagger(c =>
            {
                c.SerializeAsV2 = true;
            });

            app.UseSwaggerUI(c =>
            {
                c.SwaggerEndpoint("/swagger/v1/swagger.json", "Workflow");
                // An empty prefix serves the Swagger UI at the site root.
                c.RoutePrefix = string.Empty;
            });

            // This inline middleware runs before routing and must finish before any controller
            // runs. It sets the thread culture, copies header values into ConnectionManager,
            // rebuilds the connection strings, migrates the database and only then calls next.
            app.Use(async (context, next) =>
            {
                string cultureQuery = string.Empty;
                // Only the first value of the "Culture" header is used.
                if (context.Request.Headers.TryGetValue("Culture", out var cultures))
                {
                    cultureQuery = cultures.FirstOrDefault();
                }

                // A blank or missing header leaves the current culture untouched. "ar" in any
                // letter case selects ar-EG, and every other non-blank value selects en-US, so
                // "fr" gives en-US.
                if (!string.IsNullOrWhiteSpace(cultureQuery))
                {
                    var culture = new System.Globalization.CultureInfo("en-US");
                    if (cultureQuery.ToLower() == "ar")
                    {
                        culture = new System.Globalization.CultureInfo("ar-EG");
                    }


                    System.Globalization.CultureInfo.CurrentCulture = culture;
                    System.Globalization.CultureInfo.CurrentUICulture = culture;
                }
                 
           

                // BeginRequest runs before any header value is written to ConnectionManager for
                // this request.
                ConnectionManager.BeginRequest();
                string dbServer = string.Empty;
                if (context.Request.Headers.TryGetValue("dbServer", out var dbServerH))
                {
                    dbServer = dbServerH.FirstOrDefault();
                }

                // The "dbServer" header overrides the configured server. A blank or missing header
                // falls back to ConnectionData:ServerName.
                ConnectionManager.dbServer = !string.IsNullOrWhiteSpace(dbServer) ? dbServer : Configuration.GetValue<string>("ConnectionData:ServerName");

                string dbName = string.Empty;
                if (context.Request.Headers.TryGetValue("dbName", out var dbNameH))
                {
                    dbName = dbNameH.FirstOrDefault();
                }

                // A missing header leaves 0. Convert.ToInt32 also turns a present but null value
                // into 0, while non-numeric text throws FormatException and fails the request.
                var actionBy = 0;
                if (context.Request.Headers.TryGetValue("actionBy", out var actionByH))
                {
                    actionBy = Convert.ToInt32(actionByH.FirstOrDefault());
                }

                ConnectionManager.ActionBy= actionBy;

                // Same fallback rule as dbServer, using ConnectionData:Database.
                ConnectionManager.dbName = !string.IsNullOrWhiteSpace(dbName) ? dbName : Configuration.GetValue<string>("ConnectionData:Database");

                string logDatabaseName = string.Empty;
                if (context.Request.Headers.TryGetValue("logDbName", out var logDbName))
                {
                    logDatabaseName = logDbName.FirstOrDefault();
                }
                // The log database also comes from the header first and from
                // ConnectionData:DatabaseLog otherwise.
                ConnectionManager.logDbName = !string.IsNullOrWhiteSpace(logDatabaseName) ? logDatabaseName : Configuration.GetValue<string>("ConnectionData:DatabaseLog");

                // A missing header gives 0, and non-numeric text throws, as with actionBy.
                int clientCode = 0;
                if (context.Request.Headers.TryGetValue("ClientCode", out var clientCodeH))
                {
                    clientCode = Convert.ToInt32(clientCodeH.FirstOrDefault());
                }
                ConnectionManager.ClientCode = clientCode;
      

                // A missing header gives false. Text other than "true" or "false" makes
                // Convert.ToBoolean throw.
                var hasWhatsAppService = false;
                if (context.Request.Headers.TryGetValue("HasWhatsAppService", out var hasWhatsAppServiceH))
                {
                    hasWhatsAppService = Convert.ToBoolean(hasWhatsAppServiceH.FirstOrDefault());
                }
                ConnectionManager.HasWhatsAppService = hasWhatsAppService;

                var branchId = 0;
                if (context.Request.Headers.TryGetValue("BranchId", out var branchIdH))
                {
                    branchId = Convert.ToInt32(branchIdH.FirstOrDefault());
                }
                ConnectionManager.BranchId = branchId;
                // Unlike the other headers, a missing "countryCode" header stores null rather than
                // a default value.
                ConnectionManager.CountryCode = context.Request.Headers.TryGetValue("countryCode", out var countryCodeH) ? countryCodeH.FirstOrDefault() : null;
                AppConfiguration.ErpPhysicalPath = Configuration.GetValue<string>("ConnectionData:ErpPhysicalPath");
                AppConfiguration.ErpPublishURL = Configuration.GetValue<string>("ConnectionData:ErpPublishURL").Trim();

                // This fallback must come after dbServer is assigned above, so a header-chosen
                // server also becomes the client server when no dbClientServer is configured.
                string? dbClientServer = Configuration.GetValue<string>("ConnectionData:dbClientServer");
                ConnectionManager.dbClientServer = !string.IsNullOrWhiteSpace(dbClientServer) ? dbClientServer : ConnectionManager.dbServer;

                // Both connection strings are rebuilt only after every ConnectionManager field for
                // this request is set, so they use this request's server and database.
                ConnectionManager.SetAppConnectionString();
                ConnectionManager.SetPayrollConnectionString();
                // A fresh scope supplies a WorkflowContext whose options come from configuration.
                // MigrateAsync therefore targets the configured database and runs on every
                // request.
                using (var serviceScope = app.ApplicationServices.CreateScope())
                {
                    var dbContext = serviceScope.ServiceProvider.GetRequiredService<WorkflowContext>();
                    try
                    {
                        await dbContext.Database.MigrateAsync();
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                }

                try
                {
                    // Controllers and the later middleware run here, after culture,
                    // ConnectionManager and the migration are settled.
                    await next();
                }
                catch (Exception ex)
                {
                    throw;
                }
            });

            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            // Routing is added after the header middleware, so endpoint selection happens only
            // once the request state above is set.
            app.UseRouting();
            app.UseHttpsRedirection();
            app.UseAuthentication();
            app.UseAuthorization();

            // JWTMiddleware runs after routing and authorization and before the endpoints execute.
            app.UseMiddleware<JWTMiddleware>();
            // The Hangfire dashboard is served at the path given here.
            app.UseHangfireDashboard("/dashborad");
            // Maps attribute-routed controllers, plus the report routes under "/report" added by
            // MapReportServerStandIn.
            app.UseEndpoints(endpoints => { endpoints.MapControllers(); Stubs.ReportServerStandIn.MapReportServerStandIn(endpoints, "/report"); });
        }

        /// <summary>
        /// Each registration binds a DTO type to its FluentValidation validator. The MVC
        /// integration resolves IValidator&lt;T&gt; for a bound model, so a DTO with no
        /// registration here is not validated by FluentValidation. Transient lifetime gives every
        /// resolution a new validator.
        /// </summary>
        private static void AddValidator(IServiceCollection services)
        {
            services.AddTransient<IValidator<AcademicAgencyNatureDto>, AcademicAgencyNatureValidator>();
            services.AddTransient<IValidator<AcademicAgencyTypeDto>, AcademicAgencyTypeValidator>();
            services.AddTransient<IValidator<AcademicActivityTypeDto>, AcademicActivityTypeValidator>();
            services.AddTransient<IValidator<AcademicAuthorOrderDto>, AcademicAuthorOrderValidator>();
            services.AddTransient<IValidator<KeepingTypeDto>, KeepingTypeDTOValidator>();
            services.AddTransient<IValidator<letterTypeDto>, LetterTypeValidator>();
            services.AddTransient<IValidator<LetterAuthorityDto>, LetterAuthorityValidator>();
            services.AddTransient<IValidator<GeneralRequestTypeDto>, GeneralRequestTypeValidator>();
            services.AddTransient<IValidator<LoanTypeDto>, LoanTypeValidator>();
            services.AddTransient<IValidator<WfRequestTypeDto>, WfRequestTypeValidator>();
            services.AddTransient<IValidator<WfMasterRequestDto>, WfMasterRequestValidator>();
            services.AddTransient<IValidator<BonusTypeDto>, BonusTypeValidator>();

            services.AddTransient<IValidator<ResignationRequestDto>, ResignationRequestValidator>();
            services.AddTransient<IValidator<WfCostCenterDto>, WfCostCenterValidator>();
            services.AddTransient<IValidator<FingerPrintTypeDto>, FingerPrintTypeValidator>();
            services.AddTransient<IValidator<PositionTasksDto>, PositionTasksValidator>();
            services.AddTransient<IValidator<MissionRequestDto>, MissionRequestValidator>();
            services.AddTransient<IValidator<WfResidenceRequestSaveDto>, WfResidenceRequestSaveValidator>();
            services.AddTransient<IValidator<WfReimbursementRequestSaveDto>, WfReimbursementRequestSaveValidator>();
            services.AddTransient<IValidator<WfIntroductionletterRequestSaveDto>, WfIntroductionletterRequestSaveValidator>();
            services.AddTransient<IValidator<WfManpowerBudgetRequestSaveDto>, WfManpowerBudgetRequestSaveValidator>();
            services.AddTransient<IValidator<WfChangeSectionDepartRequestSaveDto>, WfChangeSectionDepartRequestSaveValidator>();
            services.AddTransient<IValidator<CircularsDecisionTypeDto>, CircularsDecisionTypeValidator>();
            services.AddTransient<IValidator<EmployeeRuleFilterDto>, EmployeeRuleFilterValidator>();
        }
        /// <summary>
        /// Maps each app-service interface to its implementation. Scoped lifetime gives one
        /// instance per request, which shares that request's IUnitOfWork and WorkflowContext scope.
        /// A controller that depends on an interface not listed here fails to resolve at runtime.
        /// </summary>
        private static void AddAppServices(IServiceCollection services)
        {
            services.AddScoped<IAcademicAgencyNatureAppService, AcademicAgencyNatureAppService>();
            services.AddScoped<IAcademicAgencyTypeAppService, AcademicAgencyTypeAppService>();
            services.AddScoped<IAcademicActivityTypeAppService, AcademicActivityTypeAppService>();
            services.AddScoped<IMasterRequestsAppService, MasterRequestsAppService>();
            services.AddScoped<IMasterRequestsSignatureAppService, MasterRequestsSignatureAppService>();
            services.AddScoped<IAcademicAuthorOrderAppService, AcademicAuthorOrderAppService>();
            services.AddScoped<IChangeSectionDepartRequestAppService, ChangeSectionDepartRequestAppService>();
            services.AddScoped<IScholarshipRequestAppService, ScholarshipRequestAppService>();

            services.AddScoped<IIntroductionletterRequestAppService, IntroductionletterRequestAppService>();
            services.AddScoped<IReimbursementRequestAppService, ReimbursementRequestAppService>();
            services.AddScoped<IKeepingTypeService, KeepingTypeService>();
            // The implementation class name starts with a lowercase letter, and it is registered
            // exactly as declared.
            services.AddScoped<IJobOfferRequestAppService, jobOfferRequestAppService>();
            services.AddScoped<INewEmployeesRequestService, NewEmployeesRequestService>();
            services.AddScoped<INewEmployeesRequestSignatureService, NewEmployeesRequestSignatureService>();
            services.AddScoped<IEmployeeDelegationRequestAppService, EmployeeDelegationRequestAppService>();
            services.AddScoped<ILetterTypeAppService, LetterTypeAppService>();
            services.AddScoped<ILetterAuthorityAppService, LetterAuthorityAppService>();
            services.AddScoped<IResidenceRequestAppService, ResidenceRequestAppService>();
            services.AddScoped<IPositionTaskAppService, PositionTasksAppService>();
            services.AddScoped<IHireCandidateRequestAppService, HireCandidateRequestAppService>();
            services.AddScoped<INewHireRequestAppService, NewHireRequestAppService>();
            services.AddScoped<IOverTimeSymphonyRequestAppService, OverTimeSymphonyRequestAppService>();
            services.AddScoped<IOverTimeSymphonyRequestSignaturesAppService, OverTimeSymphonyRequestSignaturesAppService>();
            services.AddScoped<ICombinedVacationRequestAppService, CombinedVacationRequestAppService>();
            services.AddScoped<IClientVacationsRequestSignatureAppService, ClientVacationsRequestSignatureAppService>();
            services.AddScoped<IMissionRequestAppService, MissionRequestAppService>();
            services.AddScoped<IChangeRequestsSignaturesAppService, ChangeRequestsSignaturesAppService>();
            services.AddScoped<IGeneralRequestTypeAppService, GeneralRequestTypeAppService>();
            services.AddScoped<ICircularsDecisionTypeAppService, CircularsDecisionTypeAppService>();
            

            services.AddScoped<IFingerPrintInOutProjectAppService, FingerPrintInOutProjectAppService>();
            services.AddScoped<IFingerAreaProjectAppService, FingerAreaProjectAppService>();
            services.AddScoped<IEmployeeRuleFilterAppService, EmployeeRuleFilterAppService>();
            services.AddScoped<IWfCommonAppService, WfCommonAppService>();
            services.AddScoped<IResignationRequestAppService, ResignationRequestAppService>();
            services.AddScoped<IResignationRequestSignaturesAppService, ResignationRequestSignaturesAppService>();
            services.AddScoped<IDisclaimerSignaturesAppService, DisclaimerSignaturesAppService>();
            services.AddScoped<IPermissionRequestAppService, PermissionRequestAppService>();
            services.AddScoped<IPermissionRequestSignaturesAppService, PermissionRequestSignaturesAppService>();
            services.AddScoped<IOverTimeRequestAppService, OverTimeRequestAppService>();
            services.AddScoped<IOverTimeRequestSignaturesAppService, OverTimeRequestSignaturesAppService>();
            services.AddScoped<ILoanTypeAppService, LoanTypeAppService>();
            services.AddScoped<IManpowerBudgetRequestAppService, ManpowerBudgetRequestAppService>();
            // If an interface is registered twice, the later registration wins when a single
            // instance is resolved.
            services.AddScoped<IChangeInOutAttendanceAppService, ChangeInOutAttendanceAppService>();
        }
    }
}
