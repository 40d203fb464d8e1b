// Stand-in for the RAIN AI plug-in: the namespaces that BunnyScript and BunnyScriptCharge name in
// their using lines, declared empty. No RAIN type is used.
namespace RAIN.Core { }
namespace RAIN.Action { }
namespace RAIN.Animation { }
namespace RAIN.Belief { }
namespace RAIN.BehaviorTrees { }
namespace RAIN.Dialogs { }
namespace RAIN.Entities { }
namespace RAIN.Events { }
namespace RAIN.Minds { }
namespace RAIN.Motion { }
namespace RAIN.Navigation { }
namespace RAIN.Path { }
namespace RAIN.Perception.Sensors.Mapped { }
namespace RAIN.Representation { }
namespace RAIN.Serialization { }
namespace RAIN.Utility { }
