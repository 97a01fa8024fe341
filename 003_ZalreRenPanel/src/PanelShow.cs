/*
 * Static helper class exposing a parameterless showBag method.
 */
using UnityEngine;

class PanelShow
{
    public static void showBag()
    {

    }

}
