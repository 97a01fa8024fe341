/*
 * Creates an empty EPPlus ExcelPackage in Test and then discards it.
 */
using OfficeOpenXml;
using UnityEngine;

public class ExcelHelper
{
    public void Test()
    {
        ExcelPackage package = new ExcelPackage();
    }
}
