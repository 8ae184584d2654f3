/*
 * Ties the update-SQL component to the Uni classes by overriding the two factory hooks: the
 * dataset factory comes from TCustomUniDataSet, and statements use TUniSQL's shared class info.
 * The nested factory builds instances from an owner. Static constructors fix the setup order:
 * Units.Uni is initialised before TUniUpdateSQL, and UniUpdateSQLClassInfo creates its Instance
 * before it forces TUniUpdateSQL's static setup.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;

namespace Devart.UniDac {
[TUnitName("Devart.UniDac.Uni")]
public class TUniUpdateSQL : TCustomDAUpdateSQL 
{
protected internal override TCustomDADataSet.CustomDataSetFactory DataSetClass()
{
    // Update datasets are built through this factory.
    TCustomDADataSet.CustomDataSetFactory Result = TCustomUniDataSet.UniDataSetFactory.ClassParent2;
    return Result;
}


protected internal override TCustomDASQL.DASQLClass SQLClass()
{
    // Update statements run through TUniSQL, so they get its parameter and macro handling.
    TCustomDASQL.DASQLClass Result = TUniSQL.UniSQLClassInfo.Instance;
    return Result;
}

/// <summary>
/// Runs the Units.Uni static constructor before this class is used.
/// </summary>
static TUniUpdateSQL()
{
    RuntimeHelpers.RunClassConstructor(typeof(Units.Uni).TypeHandle);
}

public TUniUpdateSQL(System.ComponentModel.Component Owner) : base(Owner)
{
}
[CLSCompliant(false), ComVisible(false)]
public class UniUpdateSQLClassInfo : TCustomDAUpdateSQL.UpdateSQLFactory
{
    public static UniUpdateSQLClassInfo Instance;

    /// <summary>
    /// Instance is assigned first, so it already exists when TUniUpdateSQL's static setup runs.
    /// </summary>
    static UniUpdateSQLClassInfo()
    {
        Instance = new TUniUpdateSQL.UniUpdateSQLClassInfo();
        RuntimeHelpers.RunClassConstructor(typeof(TUniUpdateSQL).TypeHandle);
    }

    public UniUpdateSQLClassInfo() {
        FInstanceTypeHandle = typeof(TUniUpdateSQL).TypeHandle;
// The parent link points to the base update-SQL factory's Prototype.
FClassParent = TCustomDAUpdateSQL.UpdateSQLFactory.Prototype;
    }

    public override object CreateInstance(System.ComponentModel.Component Owner)
    {
        object Result = new TUniUpdateSQL(Owner);
        return Result;
    }

}

}
}
