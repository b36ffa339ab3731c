using UnityEngine;

// A rock is mined as a tree is chopped: the same life, loot and hiding as arbol.
public class Piedra : arbol {
}
