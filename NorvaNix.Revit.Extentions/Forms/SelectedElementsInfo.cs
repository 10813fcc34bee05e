/*
 * Holds the data recorded for one selected Revit element: its id, insertion point and host
 * element, plus optional facing and hand orientation vectors and a rotation value. Each value sits
 * in a private field behind a plain get/set property, so it can be read or replaced after
 * construction.
 */
using Autodesk.Revit.DB;

namespace NorvaNix.Revit.Extentions.Forms;

public class SelectedElementsInfo
{
    private ElementId? _id;
    private XYZ? _insertionPoint;
    private Element? _host;
    private XYZ? _facingOrientation;
    private XYZ? _handOrientation;
    /// <summary>
    /// Being a double rather than nullable, this reads 0 when not given, so a missing rotation
    /// cannot be told apart from a zero rotation.
    /// </summary>
    private double _rotation;

    /// <summary>
    /// Ориентация фурнитуры
    /// </summary>
    public XYZ? HandOrientation
    {
        get { return _handOrientation; }
        set { _handOrientation = value; }
    }

    /// <summary>
    /// Ориентация фурнитуры
    /// </summary>
    public XYZ? FacingOrientation
    {
        get { return _facingOrientation; }
        set { _facingOrientation = value; }
    }

    /// <summary>
    /// Вращение фурнитуры
    /// </summary>
    public double Rotation
    {
        get { return _rotation; }
        set { _rotation = value; }
    }

    /// <summary>
    /// Хост-элемент
    /// </summary>
    public Element? Host
    {
        get { return _host; }
        set { _host = value; }
    }

    /// <summary>
    /// This short form leaves both orientations null and Rotation at 0, so readers of those
    /// properties must allow for null.
    /// </summary>
    public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host)
    {
        _id = id;
        _insertionPoint = insertionPoint;
        _host = host;
    }

    /// <summary>
    /// Both orientation vectors are XYZ values with rotation between them, so swapping the facing
    /// and hand arguments still compiles.
    /// </summary>
    public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host, XYZ facing, double rotation, XYZ handOrientation)
    {
        _id = id;
        _insertionPoint = insertionPoint;
        _host = host;
        _facingOrientation = facing;
        _rotation = rotation;
        _handOrientation = handOrientation;

    }


    /// <summary>
    /// Точка вставки элемента
    /// </summary>
    public XYZ? InsertionPoint
    {
        get { return _insertionPoint; }
        set { _insertionPoint = value; }
    }



    /// <summary>
    /// Id элемента
    /// </summary>
    public ElementId? Id
    {
        get { return _id; }
        set { _id = value; }
    }
}
