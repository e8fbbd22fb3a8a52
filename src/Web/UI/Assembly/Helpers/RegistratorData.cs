/*
 * Counts occurrences per RegisterOperation in a dictionary. IncreaseCounter adds an operation with
 * a count of 1 on first use and adds one on each later call, while GetCount returns 0 for an
 * operation never counted instead of throwing.
 */
using System;
using System.Collections.Generic;
using Groupdocs.Web.UI.Assembly.Widgets;

namespace Groupdocs.Web.UI.Assembly.Helpers
{
    [Serializable]
    internal sealed class RegistratorData
    {
        readonly Dictionary<RegisterOperation, int> items;

        public RegistratorData()
        {
            this.items = new Dictionary<RegisterOperation, int>();
        }

        public void IncreaseCounter(RegisterOperation operation)
        {
            if (this.items.ContainsKey(operation))
            {
                this.items[operation] += 1;
            }
            else
            {
                this.items.Add(operation, 1);
            }
        }

        public int GetCount(RegisterOperation operation)
        {
            if (this.items.ContainsKey(operation))
            {
                return this.items[operation];
            }

            return 0;
        }
    }
}
