/*
 * Registers an empty model under the given key, with no parameters.
 */
using Framework;

namespace DRADARA.Model
{
    class Model_DRADARA_Save : ModelBase
    {
        public Model_DRADARA_Save(string key)
            : base(true, SyncType.INDEPENDENT, key)
        {

        }
    }
}
