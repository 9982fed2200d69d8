// Stand-in for the framework's security toolkit (Ralsatra.GalteLin.*, Qiagen.ApplicationFramework.Foundation
// .AuditTrailLogging/.Data) and its test support mocks (Qiagen.ApplicationFramework.TestSupport.Mocks):
// the services the program registers. The backup tool has no sign-in; nothing resolves them.
namespace Ralsatra.GalteLin.Model
{
    public enum PasswordPolicyType
    {
        Default
    }
}

namespace Ralsatra.GalteLin.Services
{
    public interface ISecurityConfiguration
    {
    }

    public interface IApplicationModeRepository
    {
    }

    public interface ITimeoutTimer
    {
    }

    public class TimeoutTimer : ITimeoutTimer
    {
    }
}

namespace Ralsatra.GalteLin.Security
{
    public interface IUserRepository
    {
    }

    public interface ISessionController
    {
    }
}

namespace Qiagen.ApplicationFramework.Foundation.AuditTrailLogging
{
    public interface IAuditTrailLogger
    {
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Data
{
    public interface IUnitOfWork
    {
    }

    public interface IUnitOfWorkFactory
    {
    }
}

namespace Qiagen.ApplicationFramework.TestSupport.Mocks
{
    using Qiagen.ApplicationFramework.Foundation.AuditTrailLogging;
    using Qiagen.ApplicationFramework.Foundation.Data;
    using Ralsatra.GalteLin.Security;
    using Ralsatra.GalteLin.Services;

    public class UserRepositoryMock : IUserRepository
    {
    }

    public class DummySessionController : ISessionController
    {
    }

    public class ApplicationModeRepositoryMock : IApplicationModeRepository
    {
    }

    public class AuditTrailLoggerMock : IAuditTrailLogger
    {
    }

    public class UnitOfWorkFactoryMock : IUnitOfWorkFactory
    {
    }

    public class UnitOfWorkMock : IUnitOfWork
    {
    }
}
