/*
 * Simple lookup: a class type code with English and Arabic names.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class ClassType
    {
        public int ClassTypeCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
