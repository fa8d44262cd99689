using API.Workflow.Filters;
using AutoMapper;
using BLL.Workflow;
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
using BLL.Workflow._IAppServices.AttendanceRrequests;
using BLL.Workflow._IAppServices.AttendanceRequests;
using BLL.Workflow._IAppServices.BasicData;
using BLL.Workflow._IAppServices.ClientRequests;
using BLL.Workflow._IAppServices.FinancialRequests;
using BLL.Workflow._IAppServices.General;
using BLL.Workflow._IAppServices.InventoryRequests;
using BLL.Workflow._IAppServices.PurchasesRequests;
using BLL.Workflow._IAppServices.RecruitRequests;
using BLL.Workflow.AppServices;
using BLL.Workflow.AppServices.AdministrativeRequests;
using BLL.Workflow.AppServices.Academic;
using BLL.Workflow.AppServices.AttendanceRequests;
using BLL.Workflow.AppServices.BasicData;
using BLL.Workflow.AppServices.ClientRequests;
using BLL.Workflow.AppServices.FinancialRequests;
using BLL.Workflow.AppServices.General;
using BLL.Workflow.AppServices.InventoryRequests;
using BLL.Workflow.AppServices.PurchasesRequests;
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
using Models.Workflow.ClientRequests;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.AdministrativeRequests;
using Models.Workflow.RecruitRequests;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.OnboardingChecklist;
using Models.Workflow.General;
using Models.Workflow.PurchasesRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.InventoryRequests.Dto;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Models.Workflow.PurchasesRequests;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;

namespace API.Workflow
{
    public class Startup
    {
        public string ServerName => Configuration.GetValue<string>("ConnectionData:ServerName");

        public string Database => Configuration.GetValue<string>("ConnectionData:Database");

        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            ConnectionManager.dbServer = Configuration.GetValue<string>("ConnectionData:ServerName");
            ConnectionManager.dbName = Configuration.GetValue<string>("ConnectionData:Database");
            string? dbClientServer = Configuration.GetValue<string>("ConnectionData:dbClientServer");
            ConnectionManager.dbClientServer = !string.IsNullOrWhiteSpace(dbClientServer) ? dbClientServer : ConnectionManager.dbServer;
            ConnectionManager.SetAppConnectionString();
            ConnectionManager.SetPayrollConnectionString();
            AppConfiguration.ErpPhysicalPath = Configuration.GetValue<string>("ConnectionData:ErpPhysicalPath");
            AppConfiguration.ErpPublishURL = Configuration.GetValue<string>("ConnectionData:ErpPublishURL").Trim();
            var syncHRApproval = Configuration.GetValue<string>("ConnectionData:SyncHRApproval")?.Trim();
            AppConfiguration.SyncHRApproval = !string.IsNullOrWhiteSpace(syncHRApproval) ? Convert.ToBoolean(syncHRApproval) : false; ;

            var crystaReportUrl = Configuration.GetValue<string>("ConnectionData:CrystalReportUrl");
            AppConfiguration.CrystalReportUrl = string.IsNullOrEmpty(crystaReportUrl) ? string.Empty : crystaReportUrl.Trim();
           
            services.AddMvc(opt =>
                {
                }).SetCompatibilityVersion(CompatibilityVersion.Version_3_0).AddViewLocalization(
                       LanguageViewLocationExpanderFormat.Suffix).AddFluentValidation(fv =>
                          {
                              fv.RunDefaultMvcValidationAfterFluentValidationExecutes = false;
                              fv.ImplicitlyValidateChildProperties = true;
                          });

            services.AddDbContext<ApplicationContext.WorkflowContext>(options =>
                options.UseSqlServer(ConnectionStringData.GetConnectionString(null, ServerName, Database), x => { x.MigrationsAssembly("Migrations.Workflow"); })
                , ServiceLifetime.Transient, ServiceLifetime.Scoped);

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
                options.WorkerCount = Math.Min(Environment.ProcessorCount * 5, 20);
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
                options.SerializerSettings.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
            });

            services.AddControllers();
            services.AddAutoMapper(c => { c.AddProfile<AutoMapping>(); }, typeof(Startup));

            services.AddScoped<IUnitOfWork, UnitOfWork>();
            // integration
            services.AddScoped<IIntegrationManagerForCore, IntegrationManagerForCore>();
            AddValidator(services);
            AddAppServices(services);
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo { Version = "v1", Title = "Workflow API", Description = "A simple example For Workflow Web API", });
            });
        }
       
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            app.UseSwagger(c =>
            {
                c.SerializeAsV2 = true;
            });

            app.UseSwaggerUI(c =>
            {
                c.SwaggerEndpoint("/swagger/v1/swagger.json", "Workflow");
                c.RoutePrefix = string.Empty;
            });

            app.Use(async (context, next) =>
            {
                string cultureQuery = string.Empty;
                if (context.Request.Headers.TryGetValue("Culture", out var cultures))
                {
                    cultureQuery = cultures.FirstOrDefault();
                }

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
                 
           

                string dbServer = string.Empty;
                if (context.Request.Headers.TryGetValue("dbServer", out var dbServerH))
                {
                    dbServer = dbServerH.FirstOrDefault();
                }

                ConnectionManager.dbServer = !string.IsNullOrWhiteSpace(dbServer) ? dbServer : Configuration.GetValue<string>("ConnectionData:ServerName");

                string dbName = string.Empty;
                if (context.Request.Headers.TryGetValue("dbName", out var dbNameH))
                {
                    dbName = dbNameH.FirstOrDefault();
                }

                var actionBy = 0;
                if (context.Request.Headers.TryGetValue("actionBy", out var actionByH))
                {
                    actionBy = Convert.ToInt32(actionByH.FirstOrDefault());
                }

                ConnectionManager.ActionBy= actionBy;

                ConnectionManager.dbName = !string.IsNullOrWhiteSpace(dbName) ? dbName : Configuration.GetValue<string>("ConnectionData:Database");

                string logDatabaseName = string.Empty;
                if (context.Request.Headers.TryGetValue("logDbName", out var logDbName))
                {
                    logDatabaseName = logDbName.FirstOrDefault();
                }
                ConnectionManager.logDbName = !string.IsNullOrWhiteSpace(logDatabaseName) ? logDatabaseName : Configuration.GetValue<string>("ConnectionData:DatabaseLog");

                int clientCode = 0;
                if (context.Request.Headers.TryGetValue("ClientCode", out var clientCodeH))
                {
                    clientCode = Convert.ToInt32(clientCodeH.FirstOrDefault());
                }
                ConnectionManager.ClientCode = clientCode;
      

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
                AppConfiguration.ErpPhysicalPath = Configuration.GetValue<string>("ConnectionData:ErpPhysicalPath");
                AppConfiguration.ErpPublishURL = Configuration.GetValue<string>("ConnectionData:ErpPublishURL").Trim();

                string? dbClientServer = Configuration.GetValue<string>("ConnectionData:dbClientServer");
                ConnectionManager.dbClientServer = !string.IsNullOrWhiteSpace(dbClientServer) ? dbClientServer : ConnectionManager.dbServer;

                ConnectionManager.SetAppConnectionString();
                ConnectionManager.SetPayrollConnectionString();
                using (var serviceScope = app.ApplicationServices.CreateScope())
                {
                    var dbContext = serviceScope.ServiceProvider.GetRequiredService<ApplicationContext.WorkflowContext>();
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
                    await next();
                }
                catch (Exception ex)
                {
                }
            });

            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            app.UseRouting();
            app.UseHttpsRedirection();
            app.UseAuthentication();
            app.UseAuthorization();

            app.UseMiddleware<JWTMiddleware>();
            app.UseHangfireDashboard("/dashborad");
            app.UseEndpoints(endpoints => { endpoints.MapControllers(); });
        }

        private static void AddValidator(IServiceCollection services)
        {
            services.AddTransient<IValidator<AcademicAgencyNatureDto>, AcademicAgencyNatureValidator>();
            services.AddTransient<IValidator<AcademicAgencyTypeDto>, AcademicAgencyTypeValidator>();
            services.AddTransient<IValidator<AcademicAwardTypeDto>, AcademicAwardTypeValidator>();
            services.AddTransient<IValidator<AcademicBeneficiaryTypeDto>, AcademicBeneficiaryTypeValidator>();
            services.AddTransient<IValidator<AcademicCoExtraCurricularLocationDto>, AcademicCoExtraCurricularLocationValidator>();
            services.AddTransient<IValidator<AcademicCommitteeAuthorizationDto>, AcademicCommitteeAuthorizationValidator>();
            services.AddTransient<IValidator<AcademicCommitteeCategoryDto>, AcademicCommitteeCategoryValidator>();
            services.AddTransient<IValidator<AcademicCommitteeLevelDto>, AcademicCommitteeLevelValidator>();
            services.AddTransient<IValidator<AcademicCommitteeRoleDto>, AcademicCommitteeRoleValidator>();
            services.AddTransient<IValidator<AcademicCommitteeTypeDto>, AcademicCommitteeTypeValidator>();
            services.AddTransient<IValidator<AcademicCourseLevelDto>, AcademicCourseLevelValidator>();
            services.AddTransient<IValidator<AcademicCurricularActivityCategoryDto>, AcademicCurricularActivityCategoryValidator>();
            services.AddTransient<IValidator<AcademicCurricularActivityTypeDto>, AcademicCurricularActivityTypeValidator>();
            services.AddTransient<IValidator<AcademicFundStatusDto>, AcademicFundStatusValidator>();
            services.AddTransient<IValidator<AcademicInstituteDto>, AcademicInstituteValidator>();
            services.AddTransient<IValidator<AcademicLogisticDto>, AcademicLogisticValidator>();
            services.AddTransient<IValidator<AcademicNURoleDto>, AcademicNURoleValidator>();
            services.AddTransient<IValidator<AcademicOnCampusLocationDto>, AcademicOnCampusLocationValidator>();
            services.AddTransient<IValidator<AcademicOutcomeTypeDto>, AcademicOutcomeTypeValidator>();
            services.AddTransient<IValidator<AcademicPGSupervisionStatusDto>, AcademicPGSupervisionStatusValidator>();
            services.AddTransient<IValidator<AcademicProfDevCommunityServiceStatusDto>, AcademicProfDevCommunityServiceStatusValidator>();
            services.AddTransient<IValidator<AcademicProfDevCommunityServiceTypeDto>, AcademicProfDevCommunityServiceTypeValidator>();
            services.AddTransient<IValidator<AcademicProjectTypeDto>, AcademicProjectTypeValidator>();
            services.AddTransient<IValidator<AcademicPublicationStatusDto>, AcademicPublicationStatusValidator>();
            services.AddTransient<IValidator<AcademicPublicationTypeDto>, AcademicPublicationTypeValidator>();
            services.AddTransient<IValidator<AcademicRecurrenceTypeDto>, AcademicRecurrenceTypeValidator>();
            services.AddTransient<IValidator<AcademicResearchProfileTypeDto>, AcademicResearchProfileTypeValidator>();
            services.AddTransient<IValidator<AcademicScientificActivityTypeDto>, AcademicScientificActivityTypeValidator>();
            services.AddTransient<IValidator<AcademicSemesterDto>, AcademicSemesterValidator>();
            services.AddTransient<IValidator<AcademicSponserRoleDto>, AcademicSponserRoleValidator>();
            services.AddTransient<IValidator<AcademicSubmissionStatusDto>, AcademicSubmissionStatusValidator>();
            services.AddTransient<IValidator<AcademicThesisTypeDto>, AcademicThesisTypeValidator>();
            services.AddTransient<IValidator<AcademicRelevanceTypeDto>, AcademicRelevanceTypeValidator>();
            services.AddTransient<IValidator<AcademicScopusCategoryDto>, AcademicScopusCategoryValidator>();
            services.AddTransient<IValidator<AcademicExpansionItemDto>, AcademicExpansionItemValidator>();
            services.AddTransient<IValidator<AcademicActivityTypeDto>, AcademicActivityTypeValidator>();
            services.AddTransient<IValidator<AcademicProgramTitleTypeDto>, AcademicProgramTitleTypeValidator>();
            services.AddTransient<IValidator<AcademicSchoolTitleTypeDto>, AcademicSchoolTitleTypeValidator>();
            services.AddTransient<IValidator<AcademicAuthorOrderDto>, AcademicAuthorOrderValidator>();
            services.AddTransient<IValidator<KeepingTypeDto>, KeepingTypeDTOValidator>();
            services.AddTransient<IValidator<TestTypeDto>, TestTypeDtoValidator>();
            services.AddTransient<IValidator<WfRequestTypeDto>, WfRequestTypeValidator>();
            services.AddTransient<IValidator<WfMasterRequestDto>, WfMasterRequestValidator>();
            services.AddTransient<IValidator<ChangeSectionDepartRequestDto>, ChangeSectionDepartRequestValidator>();
            services.AddTransient<IValidator<NewSectionDepartRequestDto>, NewSectionDepartRequestValidator>();
            services.AddTransient<IValidator<ScholarshipTypeDto>, ScholarshipTypeValidator>();
            services.AddTransient<IValidator<BackToWorkRequestDto>, BackToWorkRequestValidator>();
            services.AddTransient<IValidator<IntroductionletterRequestDto>, IntroductionletterRequestValidator>();
            services.AddTransient<IValidator<MedicalInquiryRequestDto>, MedicalInquiryRequestValidator>();
            services.AddTransient<IValidator<MedicalInsuranceRequestDto>, MedicalInsuranceRequestValidator>();
            services.AddTransient<IValidator<PrintBusinessCardRequestDto>, PrintBusinessCardRequestValidator>();
            services.AddTransient<IValidator<AssignmentRequestDto>, AssignmentRequestValidator>();
            services.AddTransient<IValidator<RenewContractRequestDto>, RenewContractRequestValidator>();
            services.AddTransient<IValidator<HousingEmployeeRequestDto>, HousingEmployeeRequestValidator>();
            services.AddTransient<IValidator<WfClientMasterRequestDto>, WfClientMasterRequestValidator>();
            services.AddTransient<IValidator<ClientTransferRequestDto>, ClientTransferRequestValidator>();
            services.AddTransient<IValidator<SocialCareTypeDto>, SocialCareTypeDtoValidator>();
            services.AddTransient<IValidator<SocialCareRequestDto>, SocialCareRequestValidator>();
            services.AddTransient<IValidator<CustomerDto>, CustomerValidator>();
            services.AddTransient<IValidator<BonusTypeDto>, BonusTypeValidator>();
            services.AddTransient<IValidator<CasualRequestDto>, CasualRequestValidator>();
            services.AddTransient<IValidator<CasualRequestSectionDto>, CasualRequestSectionValidator>();
            services.AddTransient<IValidator<HireCandidateRequestDto>, HireCandidateRequestValidator>();

            services.AddTransient<IValidator<ResignationRequestDto>, ResignationRequestValidator>();
            services.AddTransient<IValidator<WfCostCenterDto>, WfCostCenterValidator>();
            services.AddTransient<IValidator<FingerPrintTypeDto>, FingerPrintTypeValidator>();
            services.AddTransient<IValidator<PositionTasksDto>, PositionTasksValidator>();
            services.AddTransient<IValidator<FollowRequestDto>, FollowRequestValidator>();
            services.AddTransient<IValidator<WifiNetworkDto>, WifiNetworkValidator>();
            services.AddTransient<IValidator<MissionRequestDto>, MissionRequestValidator>();
            services.AddTransient<IValidator<WfBonusesRequestSaveDto>, WfBonusesRequestSaveValidator>();
            services.AddTransient<IValidator<WfGeneralRequestSaveDto>, WfGeneralRequestSaveValidator>();
            services.AddTransient<IValidator<WfVehiclesRequestSaveDto>, WfVehiclesRequestSaveValidator>();
            services.AddTransient<IValidator<WfResidenceRequestSaveDto>, WfResidenceRequestSaveValidator>();
            services.AddTransient<IValidator<WfNewJobRequestSaveDto>, WfNewJobRequestSaveValidator>();
            services.AddTransient<IValidator<WfFinancialPaymentRequestSaveDto>, WfFinancialPaymentSaveValidator>();
            services.AddTransient<IValidator<WfSocialCareRequestSaveDto>, WfSocialCareRequestSaveValidator>();
            services.AddTransient<IValidator<WfRenewContractRequestSaveDto>, WfRenewContractRequestSaveValidator>();
            services.AddTransient<IValidator<WfPrintBusinessCardRequestSaveDto>, WfPrintBusinessCardRequestSaveValidator>();
            services.AddTransient<IValidator<WfFinancialPaymentHrRequestSaveDto>, WfFinancialPaymentHrRequestSaveValidator>();
            services.AddTransient<IValidator<WfNewSectionDepartRequestSaveDto>, WfNewSectionDepartRequestSaveValidator>();
            services.AddTransient<IValidator<WfPurchasesRequestSaveDto>, WfPurchasesRequestSaveValidator>();
            services.AddTransient<IValidator<WfReimbursementRequestSaveDto>, WfReimbursementRequestSaveValidator>();
            services.AddTransient<IValidator<WfMedicalInquiryContractRequestSaveDto>, WfMedicalInquiryContractRequestSaveValidator>();
            services.AddTransient<IValidator<WfMonthlyEffectsRequestSaveDto>, WfMonthlyEffectsRequestSaveValidator>();
            services.AddTransient<IValidator<WfIntroductionletterRequestSaveDto>, WfIntroductionletterRequestSaveValidator>();
            services.AddTransient<IValidator<WfManpowerBudgetRequestSaveDto>, WfManpowerBudgetRequestSaveValidator>();
            services.AddTransient<IValidator<WfHousingEmployeeRequestSaveDto>, WfHousingEmployeeRequestSaveValidator>();
            services.AddTransient<IValidator<WfTransferRequestSaveDto>, WfTransferRequestSaveValidator>();
            services.AddTransient<IValidator<WfStoreTransactionRequestSaveDto>, WfStoreTransactionRequestSaveValidator>();
            services.AddTransient<IValidator<WfConslidatedPurchasesRequestSaveDto>, WfConslidatedPurchasesRequestSaveValidator>();
            services.AddTransient<IValidator<WfChangeSectionDepartRequestSaveDto>, WfChangeSectionDepartRequestSaveValidator>();
            services.AddTransient<IValidator<WfBackToWorkRequestSaveDto>, WfBackToWorkRequestSaveValidator>();
            services.AddTransient<IValidator<WfTaskForceRequestSaveDto>, WfTaskForceRequestSaveValidator>();
            services.AddTransient<IValidator<WfAssignmentRequestSaveDto>, WfAssignmentRequestSaveValidator>();
            services.AddTransient<IValidator<WfMedicalInsuranceRequestSaveDto>, WfMedicalInsuranceRequestSaveValidator>();
            services.AddTransient<IValidator<OnboardingChecklistTypeDto>, OnboardingChecklistTypeDtoValidator>();
            services.AddTransient<IValidator<CircularsDecisionTypeDto>, CircularsDecisionTypeValidator>();
            services.AddTransient<IValidator<CircularsDecisionDto>, CircularsDecisionValidator>();
            services.AddTransient<IValidator<EmployeeRuleFilterDto>, EmployeeRuleFilterValidator>();
        }
        private static void AddAppServices(IServiceCollection services)
        {
            services.AddScoped<IAcademicAgencyNatureAppService, AcademicAgencyNatureAppService>();
            services.AddScoped<IAcademicAgencyTypeAppService, AcademicAgencyTypeAppService>();
            services.AddScoped<IAcademicAwardTypeAppService, AcademicAwardTypeAppService>();
            services.AddScoped<IAcademicBeneficiaryTypeAppService, AcademicBeneficiaryTypeAppService>();
            services.AddScoped<IAcademicCoExtraCurricularLocationAppService, AcademicCoExtraCurricularLocationAppService>();
            services.AddScoped<IAcademicCommitteeAuthorizationAppService, AcademicCommitteeAuthorizationAppService>();
            services.AddScoped<IAcademicCommitteeCategoryAppService, AcademicCommitteeCategoryAppService>();
            services.AddScoped<IAcademicCommitteeLevelAppService, AcademicCommitteeLevelAppService>();
            services.AddScoped<IAcademicCommitteeRoleAppService, AcademicCommitteeRoleAppService>();
            services.AddScoped<IAcademicCommitteeTypeAppService, AcademicCommitteeTypeAppService>();
            services.AddScoped<IAcademicCourseLevelAppService, AcademicCourseLevelAppService>();
            services.AddScoped<IAcademicCurricularActivityCategoryAppService, AcademicCurricularActivityCategoryAppService>();
            services.AddScoped<IAcademicCurricularActivityTypeAppService, AcademicCurricularActivityTypeAppService>();
            services.AddScoped<IAcademicFundStatusAppService, AcademicFundStatusAppService>();
            services.AddScoped<IAcademicInstituteAppService, AcademicInstituteAppService>();
            services.AddScoped<IAcademicLogisticAppService, AcademicLogisticAppService>();
            services.AddScoped<IAcademicNURoleAppService, AcademicNURoleAppService>();
            services.AddScoped<IAcademicOnCampusLocationAppService, AcademicOnCampusLocationAppService>();
            services.AddScoped<IAcademicOutcomeTypeAppService, AcademicOutcomeTypeAppService>();
            services.AddScoped<IAcademicPartnerAppService, AcademicPartnerAppService>();
            services.AddScoped<IAcademicPGSupervisionStatusAppService, AcademicPGSupervisionStatusAppService>();
            services.AddScoped<IAcademicProfDevCommunityServiceStatusAppService, AcademicProfDevCommunityServiceStatusAppService>();
            services.AddScoped<IAcademicProfDevCommunityServiceTypeAppService, AcademicProfDevCommunityServiceTypeAppService>();
            services.AddScoped<IAcademicProjectTypeAppService, AcademicProjectTypeAppService>();
            services.AddScoped<IAcademicPublicationStatusAppService, AcademicPublicationStatusAppService>();
            services.AddScoped<IAcademicPublicationTypeAppService, AcademicPublicationTypeAppService>();
            services.AddScoped<IAcademicRecurrenceTypeAppService, AcademicRecurrenceTypeAppService>();
            services.AddScoped<IAcademicResearchProfileTypeAppService, AcademicResearchProfileTypeAppService>();
            services.AddScoped<IAcademicScientificActivityTypeAppService, AcademicScientificActivityTypeAppService>();
            services.AddScoped<IAcademicSemesterAppService, AcademicSemesterAppService>();
            services.AddScoped<IAcademicSponserRoleAppService, AcademicSponserRoleAppService>();
            services.AddScoped<IAcademicSubmissionStatusAppService, AcademicSubmissionStatusAppService>();
            services.AddScoped<IAcademicThesisTypeAppService, AcademicThesisTypeAppService>();
            services.AddScoped<IAcademicExpansionItemAppService, AcademicExpansionItemAppService>();
            services.AddScoped<IAcademicActivityTypeAppService, AcademicActivityTypeAppService>();
            services.AddScoped<IAcademicRelevanceTypeAppService, AcademicRelevanceTypeAppService>();
            services.AddScoped<IMasterRequestsAppService, MasterRequestsAppService>();
            services.AddScoped<IMasterRequestsSignatureAppService, MasterRequestsSignatureAppService>();
            services.AddScoped<IAcademicResearchProfileAppService, AcademicResearchProfileAppService>();
            services.AddScoped<IAcademicPublicationsAppService, AcademicPublicationsAppService>();
            services.AddScoped<IAcademicCommitteeAppService, AcademicCommitteeAppService>();
            services.AddScoped<IAcademicScientificActivityAppService, AcademicScientificActivityAppService>();
            services.AddScoped<IAcademicProfDevCommunityServiceAppService, AcademicProfDevCommunityServiceAppService>();
            services.AddScoped<IAcademicAwardAppService, AcademicAwardAppService>();
            services.AddScoped<IAcademicSponserAppService, AcademicSponserAppService>();
            services.AddScoped<IAcademicCoExtraCurricularActivityAppService, AcademicCoExtraCurricularActivityAppService>();
            services.AddScoped<IAcademicPGSupervisionAppService, AcademicPGSupervisionAppService>();
            services.AddScoped<IAcademicScopusCategoryAppService, AcademicScopusCategoryAppService>();
            services.AddScoped<IAcademicStructInstCapBuildExpansionAppService, AcademicStructInstCapBuildExpansionAppService>();
            services.AddScoped<IAcademicProgramTitleTypeAppService, AcademicProgramTitleTypeAppService>();
            services.AddScoped<IAcademicSchoolTitleTypeAppService, AcademicSchoolTitleTypeAppService>();
            services.AddScoped<IAcademicAuthorOrderAppService, AcademicAuthorOrderAppService>();
            services.AddScoped<INewSectionDepartRequestAppService, NewSectionDepartRequestAppService>();
            services.AddScoped<IChangeSectionDepartRequestAppService, ChangeSectionDepartRequestAppService>();
            services.AddScoped<IScholarshipTypeAppService, ScholarshipTypeAppService>();
            services.AddScoped<IMedicalInsuranceRequestAppService, MedicalInsuranceRequestAppService>();
            services.AddScoped<IScholarshipRequestAppService, ScholarshipRequestAppService>();

            services.AddScoped<IPrintBusinessCardRequestAppService, PrintBusinessCardRequestAppService>();
            services.AddScoped<IBackToWorkRequestAppService, BackToWorkRequestAppService>();
            services.AddScoped<IIntroductionletterRequestAppService, IntroductionletterRequestAppService>();
            services.AddScoped<IMedicalInquiryRequestAppService, MedicalInquiryRequestAppService>();
            services.AddScoped<IReimbursementRequestAppService, ReimbursementRequestAppService>();
            services.AddScoped<ITimeSheetRequestDetailAppService, TimeSheetRequestDetailAppService>();
            services.AddScoped<ITargetRequestAppService, TargetRequestAppService>();
            services.AddScoped<IKeepingTypeService, KeepingTypeService>();
            services.AddScoped<IJobOfferRequestAppService, jobOfferRequestAppService>();
            services.AddScoped<IAssignmentRequestAppService, AssignmentRequestAppService>();
            services.AddScoped<IRenewContractRequestAppService, RenewContractRequestAppService>();
            services.AddScoped<IVehicleRequestAppService, VehicleRequestAppService>();
            services.AddScoped<IGeneralRequestAppService, GeneralRequestAppService>();
            services.AddScoped<IMaintenanceRequestAppService, MaintenanceRequestAppService>();
            services.AddScoped<IMaintenanceRequestAppService, MaintenanceRequestAppService>();
            services.AddScoped<INewJobRequestAppService, NewJobRequestAppService>();
            services.AddScoped<IChangeEmployeeDataRequestAppService, ChangeEmployeeDataRequestAppService>();
            services.AddScoped<ITransferRequestFromDepartmentService, TransferRequestFromDepartmentService>();
            services.AddScoped<IHousingEmployeeRequestAppService, HousingEmployeeRequestAppService>();
            services.AddScoped<INewEmployeesRequestService, NewEmployeesRequestService>();
            services.AddScoped<INewEmployeesRequestSignatureService, NewEmployeesRequestSignatureService>();
            services.AddScoped<IChangeDayOffRequestAppService, ChangeDayOffRequestAppService>();
            services.AddScoped<IEmployeeDelegationRequestAppService, EmployeeDelegationRequestAppService>();
            services.AddScoped<IChangeDayOffRequestSignatureAppService, ChangeDayOffRequestSignatureAppService>();
            services.AddScoped<IClientMasterRequestsAppService, ClientMasterRequestsAppService>();
            services.AddScoped<IClientTransferRequestAppService, ClientTransferRequestAppService>();
            services.AddScoped<IClientTaskForceRequestAppService, ClientTaskForceRequestAppService>();
            services.AddScoped<IClientMasterRequestsSignatureAppService, ClientMasterRequestsSignatureAppService>();
            services.AddScoped<IFinancialPaymentRequestAppService, FinancialPaymentRequestAppService>();
            services.AddScoped<IFinancialPaymentHrRequestAppService, FinancialPaymentHrRequestAppService>();
            services.AddScoped<IBonusesRequestAppService, BonusesRequestAppService>();
            services.AddScoped<ISocialCareTypeAppService, SocialCareTypeAppService>();
            services.AddScoped<IVehicleTypeAppService, VehicleTypeAppService>();
            services.AddScoped<IDirectionAppService, DirectionAppService>();
            services.AddScoped<IMaintenanceTypeAppService, MaintenanceTypeAppService>();
            services.AddScoped<IMonthlyEffectTypeAppService, MonthlyEffectTypeAppService>();
            services.AddScoped<ILetterTypeAppService, LetterTypeAppService>();
            services.AddScoped<ILetterAuthorityAppService, LetterAuthorityAppService>();
            services.AddScoped<IMissionPlaceAppService, MissionPlaceAppService>();
            services.AddScoped<IResidenceRequestAppService, ResidenceRequestAppService>();
            services.AddScoped<ISocialCareRequestAppService, SocialCareRequestAppService>();
            services.AddScoped<IAirTicketRequestAppService, AirTicketRequestAppService>();
            services.AddScoped<IAirTicketRequestSignaturesAppService, AirTicketRequestSignaturesAppService>();
            services.AddScoped<ITaskForceRequestAppService, TaskForceRequestAppService>();
            services.AddScoped<IPositionTaskAppService, PositionTasksAppService>();
            services.AddScoped<ICasualRequestAppService, CasualRequestAppService>();
            services.AddScoped<ICasualRequestSignatureAppService, CasualRequestSignatureAppService>();
            services.AddScoped<IMonthlyEffectsRequestAppService, MonthlyEffectsRequestAppService>();
            services.AddScoped<IStoreTransactionRequestAppService, StoreTransactionRequestAppService>();
            services.AddScoped<IHireCandidateRequestAppService, HireCandidateRequestAppService>();
            services.AddScoped<IPromotionRequestAppService, PromotionRequestAppService>();
            services.AddScoped<IPromotionRequestSignaturAppService, PromotionRequestSignaturAppService>();
            services.AddScoped<IPenaltyRequestAppService, PenaltyRequestAppService>();
            services.AddScoped<IPenaltyRequestSignaturesAppService, PenaltyRequestSignaturesAppService>();
            services.AddScoped<IFingerPrintRequestAppService, FingerPrintRequestAppService>();
            services.AddScoped<IFingerPrintRequestSignaturesAppService, FingerPrintRequestSignaturesAppService>();
            services.AddScoped<ICompensationDayOfRequestAppService, CompensationDayOfRequestAppService>();
            services.AddScoped<ICompensationDayOfRequestSignatureAppService, CompensationDayOfRequestSignatureAppService>();
            services.AddScoped<ICompensationDayOfRequestFinalSignatureAppService, CompensationDayOfRequestFinalSignatureAppService>();
            services.AddScoped<ILoanRequestAppService, LoanRequestAppService>();
            services.AddScoped<ILoanRequestSignaturesAppService, LoanRequestSignaturesAppService>();
            services.AddScoped<IPermissionsTypeConfigAppService, PermissionsTypeConfigAppService>();
            services.AddScoped<INewHireRequestAppService, NewHireRequestAppService>();
            services.AddScoped<INewHireRequestSignatureAppService, NewHireRequestSignatureAppService>();
            services.AddScoped<IOverTimeSymphonyRequestAppService, OverTimeSymphonyRequestAppService>();
            services.AddScoped<IOverTimeSymphonyRequestSignaturesAppService, OverTimeSymphonyRequestSignaturesAppService>();
            services.AddScoped<ICombinedVacationRequestAppService, CombinedVacationRequestAppService>();
            services.AddScoped<ICombinedVacationsRequestSignatureAppService, CombinedVacationsRequestSignatureAppService>();
            services.AddScoped<IFingerAreaEmployeeAppService, FingerAreaEmployeeAppService>();
            services.AddScoped<IClientVacationsRequestSignatureAppService, ClientVacationsRequestSignatureAppService>();
            services.AddScoped<IFollowRequestAppService, FollowRequestAppService>();
            services.AddScoped<IClientPromotionsRequestSignatureAppService, ClientPromotionsRequestSignatureAppService>();
            services.AddScoped<IBranchMasterRequestsSignatureAppService, BranchMasterRequestsSignatureAppService>();
            services.AddScoped<IMissionRequestAppService, MissionRequestAppService>();
            services.AddScoped<IChangeRequestsSignaturesAppService, ChangeRequestsSignaturesAppService>();
            services.AddScoped<IBonusTypeAppService, BonusTypeAppService>();
            services.AddScoped<IResidenceTypeAppService, ResidenceTypeAppService>();
            services.AddScoped<IFinancialPaymentTypeAppService, FinancialPaymentTypeAppService>();
            services.AddScoped<ITypeResidencyFeeAppService, TypeResidencyFeeAppService>();
            services.AddScoped<ICompensationAllowanceTypeAppService, CompensationAllowanceTypeAppService>();
            services.AddScoped<IOverTimeEventTypeAppService, OverTimeEventTypeAppService>();
            services.AddScoped<ILoanRequestAppService, LoanRequestAppService>();
            services.AddScoped<ILoanRequestSignaturesAppService, LoanRequestSignaturesAppService>();
            services.AddScoped<IGeneralRequestTypeAppService, GeneralRequestTypeAppService>();
            services.AddScoped<IOverTimeTypeAppService, OverTimeTypeAppService>();
            services.AddScoped<IWfTrackAppService, WfTrackAppService>();
            services.AddScoped<IWfEmployeeTrackAppService, WfEmployeeTrackAppService>();
            services.AddScoped<IWfOtherEmployeeTrackAppService, WfOtherEmployeeTrackAppService>();
            services.AddScoped<IDocumentsTypesAppService, DocumentsTypesAppService>();
            services.AddScoped<IContractConfigurationAppService, ContractConfigurationAppService>();
            services.AddScoped<IUserRequestTrackAppService, UserRequestTrackAppService>();
            services.AddScoped<IReplacementEmployeeAppService, ReplacementEmployeeAppService>();
            services.AddScoped<IVacationTypeAppService, VacationTypeAppService>();
            services.AddScoped<IResignationReasonAppService, ResignationReasonAppService>();
            services.AddScoped<IWifiNetworkAppService, WifiNetworkAppService>();
            services.AddScoped<IOnboardingChecklistTypeAppService, OnboardingChecklistTypeAppService>();
            services.AddScoped<INewHireOnboardingChecklistService, NewHireOnboardingChecklistService>();
            services.AddScoped<IPurchasesRequestAppService, PurchasesRequestAppService>();
            services.AddScoped<IConslidatedPurchasesRequestAppService, ConslidatedPurchasesRequestAppService>();
            services.AddScoped<ICircularsDecisionTypeAppService, CircularsDecisionTypeAppService>();
            services.AddScoped<ICircularsDecisionAppService, CircularsDecisionAppService>();
            

            services.AddScoped<IFingerPrintInOutProjectAppService, FingerPrintInOutProjectAppService>();
            services.AddScoped<IFingerAreaProjectAppService, FingerAreaProjectAppService>();
            services.AddScoped<IEmployeeRuleFilterAppService, EmployeeRuleFilterAppService>();
            services.AddScoped<IWfCommonAppService, WfCommonAppService>();
            services.AddScoped<IFingerAreaAppService, FingerAreaAppService>();
            services.AddScoped<IResignationRequestAppService, ResignationRequestAppService>();
            services.AddScoped<IResignationRequestSignaturesAppService, ResignationRequestSignaturesAppService>();
            services.AddScoped<IDisclaimerRequestAppService, DisclaimerRequestAppService>();
            services.AddScoped<IDisclaimerSignaturesAppService, DisclaimerSignaturesAppService>();
            services.AddScoped<IFingerprintsOutsideProjectAppService, FingerprintsOutsideProjectAppService>();
            services.AddScoped<IPermissionRequestAppService, PermissionRequestAppService>();
            services.AddScoped<IPermissionRequestSignaturesAppService, PermissionRequestSignaturesAppService>();
            services.AddScoped<IOverTimeRequestAppService, OverTimeRequestAppService>();
            services.AddScoped<IOverTimeRequestSignaturesAppService, OverTimeRequestSignaturesAppService>();
            services.AddScoped<IOverTimeRequestFinalSignaturesAppService, OverTimeRequestFinalSignaturesAppService>();
            services.AddScoped<ICostCentersAppService, CostCentersAppService>();
            services.AddScoped<IFingerPrintTypeAppService, FingerPrintTypeAppService>();
            services.AddScoped<ILoanTypeAppService, LoanTypeAppService>();
            services.AddScoped<IPenaltyTypeAppService, PenaltyTypeAppService>();
            services.AddScoped<IRequestTypeAppService, RequestTypeAppService>();
            services.AddScoped<IRequestTypeClosingExceptionAppService, RequestTypeClosingExceptionAppService>();
            services.AddScoped<IBasisConfigurationAppService, BasisConfigurationAppService>();
            services.AddScoped<IManpowerBudgetRequestAppService, ManpowerBudgetRequestAppService>();
            services.AddScoped<IChangeInOutAttendanceAppService, ChangeInOutAttendanceAppService>();
            services.AddScoped<IMobileAppVersionAppService, MobileAppVersionAppService>();
            services.AddScoped<IUserTypeAppService, UserTypeAppService>();
            services.AddScoped<IUsersTrackNotificationAppService, UsersTrackNotificationAppService>();
        }
    }
}
