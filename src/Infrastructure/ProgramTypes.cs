// The program's data model and view interfaces that this module uses, and the namespaces that its
// files import.
using System.Collections.Generic;

namespace DatabaseModelCF.AnimalModel
{
    public class Animal
    {
        public virtual ICollection<Sample> Sample { get; set; }
    }

    public class Sample
    {
    }
}

namespace VELRATOR.GraphicsModuleProject.Interfaces
{
    public interface ISortable
    {
        int SortIndex { get; set; }
    }
}

namespace VELRATOR.IOModuleProject
{
}

namespace ModelServicesModuleProject
{
}
