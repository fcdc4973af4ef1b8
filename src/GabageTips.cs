/*
 * Declares an InteractableBase subclass with no members of its own.
 */
using UnityEngine;

public class GabageTips : InteractableBase
{
      
}
