// Stand-in for the outside shell application's lock-service types that 026 registers (LockService.*).
// Named only: their work is the shell's.
namespace LockService.Interfaces
{
    public interface ILockService
    {
    }
}

namespace LockService.ApplicationLayer.Interfaces
{
    public interface ISqlLockManager
    {
    }
}

namespace LockService.ApplicationLayer
{
    public class SqlLockService
    {
    }
}

namespace LockService.Infrastructure.DAL
{
    public class SqlLockManager
    {
    }
}
