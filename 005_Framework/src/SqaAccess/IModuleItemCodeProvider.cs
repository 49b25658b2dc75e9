/*
 * Maps a USC to a ushort code, the kind IClient's module item methods take.
 */
namespace Framework.SqaAccess
{
    public interface IModuleItemCodeProvider
    {
        ushort GetCode(USC usc);
    }
}
