/*
 * Bound to IImportElementContainer through ContractClassFor, so Code Contracts can attach
 * conditions to the interface's members. The bodies only return Contract.Result, which stands for
 * the member's return value inside contract expressions.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace BuildSidekick.ProjectDOM
{
    [ContractClassFor(typeof(IImportElementContainer))]
    public abstract class ImportElementContainerContracts : IImportElementContainer
    {
        #region IImportElementContainer Members

        public ImportElement InsertImport(string importedProject, int position)
        {
            return Contract.Result<ImportElement>();
        }

        public List<BaseElement> Children
        {
            get
            {
                return Contract.Result<List<BaseElement>>();
            }
        }
        #endregion
    }
}
