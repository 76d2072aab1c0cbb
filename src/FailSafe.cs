/*
 * Holds an inspector-editable list of lowercase words running alphabetically from a to z, with no
 * behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class FailSafe : MonoBehaviour
{
    public List<string> words = new List<string>() { "all", "azure", "ball", "cone", "dumb", "everest", "fort", "gold", "hammock", "idiot", "jigsaw", "kettle", "ludumdare", "moonmoon", "nucleus", "oriental", "polyamorous", "quickly", "rusty", "shiny", "topaz", "uvula", "valiant", "wooden", "xylophone", "zombie" };

}
