using System;

/// <summary>
/// Thrown when instance methods are called on a VPaintObject that is not dynamic.
/// Set VPaintObject.isDynamic to true before invoking critical methods.
/// </summary>
public class VPaintObjectNotDynamicException : Exception {

    public VPaintObjectNotDynamicException() {
        
    }

    /// <summary>
    /// Overridden, so every instance reports this fixed text; the constructor passes no message.
    /// </summary>
    public override string Message {
        get {
            return "Method called requires VPaint Object to be dynamic. Set VPaintObject.isDynamic to true before calling this method.";
        }
    }
}
