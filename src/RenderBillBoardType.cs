/*
 * Lists three billboard render modes with explicit integer values zero to two.
 */
using UnityEngine;


public enum RenderBillBoardType{
    Normal = 0,
    Horizontal = 1,
    Vertical = 2
}
