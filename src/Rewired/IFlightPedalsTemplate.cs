using UnityEngine;

namespace Rewired {
    /// <summary>
    /// Template interface for a Flight Pedals Controller.
    /// </summary>
    /// <remarks>
    /// To get a template interface instance for a joystick or a controller, call joystick or controller.GetTemplate&lt;IFlightPedalsTemplate&gt;();
    /// 
    /// Example:
    /// IFlightPedalsTemplate template = joystick.GetTemplate&lt;IFlightPedalsTemplate&gt;();
    /// if(template != null) {
    ///     // Access template here
    ///     float sliderValue = template.slide.value;
    /// }
    /// </remarks>
    public interface IFlightPedalsTemplate : IControllerTemplate {
        /// <summary>
        /// The three members are independent axes, each read through its value as in the example
        /// above; nothing here combines the two pedals.
        /// </summary>
        IControllerTemplateAxis leftPedal { get; }
        IControllerTemplateAxis rightPedal { get; }
        IControllerTemplateAxis slide { get; }
    }
}
