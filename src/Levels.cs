/*
 * Holds a single shared string constant named Result.
 */
using UnityEngine;

public class Levels {

    public static string Result = "Result";

}
