using UnityEngine;

/// <summary>
/// A menu panel. MenuManger shows and hides it through its gameObject.
/// </summary>
public class Menu1 : MonoBehaviour {

}
