using BLL.Workflow._IAppServices.General;
using DALTATO.Exceptions;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Models.Workflow.General;
using SharedKernel.Global.Dto;
using System;
using System.Linq;
using Xunit;

namespace Workflow.Tests
{
    public class GeneralServiceTests : IClassFixture<WorkflowApiFactory>
    {
        private readonly WorkflowApiFactory _factory;

        public GeneralServiceTests(WorkflowApiFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public void CircularsDecisionTypesAreSavedSearchedUpdatedAndRemoved()
        {
            using var scope = _factory.MigratedScope();
            var service = scope.ServiceProvider.GetRequiredService<ICircularsDecisionTypeAppService>();
            var first = new CircularsDecisionTypeDto { Name = "Circular", Arabic_Name = "تعميم" };
            service.Save(first);
            service.Save(new CircularsDecisionTypeDto { Name = "Decision", Arabic_Name = "قرار" });

            Assert.Equal("Decision", service.GetAllSearch(new QuickSearchDto { IsQuickSearch = true, SrchQuickSearch = "Dec" }).Single().Name);
            service.Save(new CircularsDecisionTypeDto { Name = "Circular 2", Arabic_Name = "تعميم" }, first.CircularsDecisionTypeCode);
            Assert.Equal("Circular 2", service.GetById(first.CircularsDecisionTypeCode).Name);
            service.Remove(first.CircularsDecisionTypeCode);
            Assert.Single(service.GetAll());
            Assert.Throws<CustomException>(() => service.Remove(first.CircularsDecisionTypeCode));

            var refused = scope.ServiceProvider.GetRequiredService<IValidator<CircularsDecisionTypeDto>>().Validate(new CircularsDecisionTypeDto { Arabic_Name = "x" });
            Assert.Equal("The name is required.", refused.Errors.Single().ErrorMessage);
        }

        [Fact]
        public void EmployeeRuleFilterStoresTheWhereFragmentOfItsCriteria()
        {
            using var scope = _factory.MigratedScope();
            var service = scope.ServiceProvider.GetRequiredService<IEmployeeRuleFilterAppService>();
            service.Save(new EmployeeRuleFilterDto { Name = "All", Arabic_Name = "الكل" });
            var filter = new EmployeeRuleFilterDto
            {
                Name = "Riyadh managers", Arabic_Name = "مدراء",
                FromLocationCode = 1, ToLocationCode = 3, LocationCodes = "7,9",
                LevelCodes = "2", FromHiringDate = new DateTime(2020, 1, 31), IsActive = true
            };
            service.Save(filter);

            var stored = service.GetById(filter.EmployeeRuleFilterId).EmployeeFilter;
            var expected = "and (((  LocationCode >= 1) and ( LocationCode <= 3)) or ( LocationCode  IN(SELECT val FROM dbo.f_split('7,9', ','))) ) "
                + "and ( LevelCode  IN(SELECT val FROM dbo.f_split('2', ','))) and ( HiringDate >= '2020-01-31') and (Active =1)";
            Assert.Equal(expected, string.Join(" ", stored.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim())));
            Assert.Contains("(Active = 0)", service.GetEmployeesSearch(new EmployeeRuleFilterDto()));

            var detail = new EmployeeRuleFilterDetailDto { EmployeeRuleFilterId = filter.EmployeeRuleFilterId, EmployeeCode = 10 };
            service.SaveEmployeeRuleFilterDetail(detail);
            var detailId = scope.ServiceProvider.GetRequiredService<DAL.Workflow.IUnitOfWork>().EmployeeRuleFilterDetailRepo.GetAll().Single().EmployeeRuleFilterDetailId;
            service.SaveEmployeeRuleFilterDetail(new EmployeeRuleFilterDetailDto { EmployeeRuleFilterId = filter.EmployeeRuleFilterId, EmployeeCode = 11 }, detailId);
            var saved = scope.ServiceProvider.GetRequiredService<DAL.Workflow.IUnitOfWork>().EmployeeRuleFilterDetailRepo.GetAll().Single();
            Assert.Equal((filter.EmployeeRuleFilterId, 11), (saved.EmployeeRuleFilterId, saved.EmployeeCode));
        }
    }
}
