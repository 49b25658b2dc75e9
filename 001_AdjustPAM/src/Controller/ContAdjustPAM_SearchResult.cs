using Framework;
using AdjustPAM.Model;

namespace AdjustPAM.Controller
{
    /// <summary>
    /// Holds the PAM4 auto search results; no view of its own.
    /// </summary>
    internal class ContAdjustPAM_SearchResult : ContBase
    {
        public ContAdjustPAM_SearchResult(string key)
            : base(key, new ModelAdjustPAM_SearchResult(key))
        {
        }
    }
}
