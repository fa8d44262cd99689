namespace Models.Workflow.BasicData.Dto
{
}

namespace Models.Workflow.BasicData.Dto
{
}
