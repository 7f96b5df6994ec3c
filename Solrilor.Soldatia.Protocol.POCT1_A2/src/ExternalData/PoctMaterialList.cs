using System.Linq;
using System;
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// Materials list
/// </summary>
public class PoctMaterialList
{
    /// <summary>
    /// Kept with removals ahead of insertions, which TakeNext relies on when it skips from the
    /// front.
    /// </summary>
    internal IReadOnlyCollection<PoctMaterial> Materials { get; private set; }
    public bool IsEmpty { get; private set; }
    public bool ClearListNeeded { get; }

    /// <summary>
    /// Creates an empty list of material
    /// </summary>
    private PoctMaterialList()
    {
        IsEmpty = true;
        ClearListNeeded = false;
    }

    /// <summary>
    /// Creates a list of material
    /// </summary>
    /// <param name="materials">The materials</param>
    /// <param name="clearListNeeded">Tells if the clear list element must be sent</param>
    private PoctMaterialList(IReadOnlyCollection<PoctMaterial> materials, bool clearListNeeded)
    {
        if (materials == null || materials.Count == 0)
        {
            IsEmpty = true;
        }
        else
        {
            Materials = materials.OrderByDescending(x=>x.IsRemoved).ToList();
        }

        ClearListNeeded = clearListNeeded;
    }

    /// <summary>
    /// Creates a list of QC materials
    /// </summary>
    /// <param name="qcMaterials">The materials</param>
    /// <param name="clearListNeeded">Tells if the clear list element must be sent</param>
    public static PoctMaterialList CreateQCList(List<PoctMaterial> qcMaterials, bool clearListNeeded)
    {
        // Changes the caller's objects in place, so the same instances stay marked as QC
        // afterwards.
        qcMaterials.ForEach(x=>x.IsQCLiquid = true);
        return new PoctMaterialList(qcMaterials, clearListNeeded);
    }

    /// <summary>
    /// Creates a list of test materials
    /// </summary>
    /// <param name="testMaterials">The materials</param>
    /// <param name="clearListNeeded">Tells if the clear list element must be sent</param>
    public static PoctMaterialList CreateTestList(IReadOnlyCollection<PoctMaterial> testMaterials,
        bool clearListNeeded) => new PoctMaterialList(testMaterials, clearListNeeded);

    /// <summary>
    /// Merges two materials list objects.
    /// </summary>
    /// <param name="materials">Lot number materials list</param>
    /// <returns>The new materials list</returns>
    internal PoctMaterialList Merge(PoctMaterialList materials)
    {
        if (materials == null)
        {
            return this;
        }

        var clearListNeeded = ClearListNeeded || materials.ClearListNeeded;
        if (IsEmpty)
        {
            return new PoctMaterialList(materials.Materials, clearListNeeded);
        }

        if (materials.IsEmpty)
        {
            return new PoctMaterialList(Materials, clearListNeeded);
        }

        // Union compares references, so the same lot in two separate PoctMaterial objects is kept
        // twice.
        return new PoctMaterialList(materials.Materials.Union(Materials).ToList(), clearListNeeded);
    }
    /// <summary>
    /// Empty list with no clear flag.
    /// </summary>
    public static PoctMaterialList Empty() => new(); 

    /// <summary>
    /// Takes materials from the list without exceeding the maximal quantity allowed in a POCT1-A2 message
    /// </summary>
    /// <returns>Array containing the materials to send</returns>
    public PoctMaterial[] TakeNext()
    {
        if (Materials == null || IsEmpty)
        {
            return Array.Empty<PoctMaterial>();
        }
        

        // Ten per message matches the comment limit.
        var returnMaterials = Materials.Where(x=>x.IsRemoved).Take(10).ToList();
        if (returnMaterials.Count == 0)
        {
            returnMaterials = Materials.Where(x =>!x.IsRemoved).Take(10).ToList();
        }

        // Skipping from the front is right only because removals are ordered first, and each batch
        // holds only one kind.
        Materials = Materials.Skip(returnMaterials.Count).ToList();
        // Once the last batch is taken, IsEmpty is true and later calls return an empty array.
        if (Materials.Count == 0)
        {
            IsEmpty = true;
        }

        return returnMaterials.ToArray();
    }
}
