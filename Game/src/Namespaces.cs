// Namespaces that files name in a `using` line but use nothing from. Declaring them lets those
// lines compile; they hold no types.
namespace Achievements { }
namespace Common.CameraManagement { }
namespace Common.DesignPattern { }
namespace Common.Extensions { }
namespace Common.Input.InputSystem { }
namespace Common.Localization { }
namespace Common.MultiScene { }
namespace Common.MVC { }
namespace Common.ObjectPooling { }
namespace Common.Threading { }
namespace Common.TutorialManagement { }
namespace Common.Utils { }
namespace Extensions { }
namespace Game.Controllers.Base { }
namespace Game.GameEvents { }
namespace Game.GoogleAnalytics { }
namespace Game.Windows { }
namespace RentaBex.Common.Plugin.Domain.Data { }
namespace ScreenTracking.Actions { }
namespace Tweening { }
