// Namespaces that files import with a using directive but take no type from.
namespace Servo.DebugTool { }
namespace Servo.PowerCurve { }
