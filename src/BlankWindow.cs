/*
 * A window type with no members of its own; all its behaviour comes from UIOpenableElement.
 */
using Talteno.UI;

public class BlankWindow : UIOpenableElement {
    
}
