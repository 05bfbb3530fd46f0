// Stand-in for the Windows Runtime People store (Windows.ApplicationModel.Contacts), which is not
// here; its data comes from the file that StubData reads.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Windows.ApplicationModel.Contacts
{
    /// <summary>
    /// Hands the list out in batches; an empty batch marks the end.
    /// </summary>
    public sealed class ContactReader
    {
        private const int BatchSize = 100;
        private readonly List<Contact> _contacts;
        private int _next;

        internal ContactReader(List<Contact> contacts)
        {
            _contacts = contacts;
        }

        public Task<ContactBatch> ReadBatchAsync()
        {
            var batch = _contacts.Skip(_next).Take(BatchSize).ToList();
            _next += batch.Count;
            return Task.FromResult(new ContactBatch(batch));
        }
    }
}
