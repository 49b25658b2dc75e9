/*
 * Base class for sending text to a module and querying text from it through the MP1900AConts
 * client. Subclasses implement Send and Query for a given USC. The ModType overloads first resolve
 * the module's current USC through ModuleUscProvider and then call those methods.
 */
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// 外部からのModule通信
    /// </summary>
    public abstract class DirectModuleAccess
    {
        public abstract bool Send(USC usc, string text);
        public abstract string Query(USC usc);

        /// <summary>
        /// This reads through the shared MP1900AConts instance on every access, so subclasses
        /// always use its current client.
        /// </summary>
        protected IClient MP1900AClient { get { return MP1900AConts.Instance.Client; } }

        protected DirectModuleAccess()
        {
        }

        /// <summary>
        /// USC取得時のコネクトを0で固定するか?
        /// </summary>
        public bool StripDataIF { get; set; }

        public USC GetUsc(ParamBase.ModType module_type)
        {
            var usc = ModuleUscProvider.UscFromModuleType(module_type);
            if (StripDataIF)
            {
                usc.DataIf = 0;
            }
            return usc;
        }

        public bool Send(ParamBase.ModType module_type, string text)
        {
            return Send(GetUsc(module_type), text);
        }
        public string Query(ParamBase.ModType module_type)
        {
            return Query(GetUsc(module_type));
        }
    } // public abstract class DirectModuleAccess
}
