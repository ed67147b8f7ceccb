/*
 * Checks blocks and block types on the shared service. Ordinary edits and status updates are kept
 * apart, and a type's block lists follow the blocks' type id, with the active list leaving
 * archived blocks out.
 */
namespace HelperLibrary.Tests;

[Collection("service")]
public class WorksiteTests(ServiceFixture service)
{
    [Fact]
    public async Task BlocksAreEditedAndTheirStatusIsSetApart()
    {
        var blocks = new BlockEndpoint(service.Api);
        Assert.True(await blocks.CreateBlock(new BlockModel { ClientId = 1, BlockName = "Block 7A", BlockHa = 12.5m, ActiveYear = 2026 }));
        var created = (await blocks.GetAll()).Single(b => b.BlockName == "Block 7A");

        created.RemainingHa = 4;
        created.Map = true;
        // EditBlock keeps the remaining hectares but not Map, which stays false until
        // UpdateBlockStatus sets it.
        Assert.True(await blocks.EditBlock(created));
        var edited = await blocks.GetBlockById(created.Id);
        Assert.Equal(4, edited.RemainingHa);
        Assert.False(edited.Map);

        Assert.True(await blocks.UpdateBlockStatus(created.Id, true, true));
        var status = await blocks.GetBlockById(created.Id);
        Assert.True(status.Map);
        Assert.True(status.Invoiced);
        // An unknown id gives null.
        Assert.Null(await blocks.GetBlockById(-1));
    }

    [Fact]
    public async Task BlockTypesListTheirBlocks()
    {
        var types = new BlockTypeEndpoint(service.Api);
        var blocks = new BlockEndpoint(service.Api);
        Assert.True(await types.CreateBlockType(new BlockTypeModel { Name = "Roadside", ClientId = 1 }));
        var type = (await types.GetAll()).Single(t => t.Name == "Roadside");
        await blocks.CreateBlock(new BlockModel { BlockName = "Road open", BlockTypeId = type.Id });
        await blocks.CreateBlock(new BlockModel { BlockName = "Road done", BlockTypeId = type.Id, Complete = true });
        await blocks.CreateBlock(new BlockModel { BlockName = "Road old", BlockTypeId = type.Id, Archived = true });
        // Three blocks of this type plus one under another type id, so the type's lists hold
        // three.
        await blocks.CreateBlock(new BlockModel { BlockName = "Elsewhere", BlockTypeId = type.Id + 1000 });

        Assert.Equal(3, (await types.GetBlockTypeById(type.Id)).AssignedBlocks.Count);
        Assert.Equal(3, (await types.GetAssignedBlocks(type.Id)).Count);
        // Complete blocks stay active and only the archived one drops out, with order following
        // creation.
        Assert.Equal(new[] { "Road open", "Road done" }, (await types.GetActiveAssignedBlocks(type.Id)).Select(b => b.BlockName));
        Assert.Contains(await types.GetActiveBlockTypes(), t => t.Id == type.Id);

        type.Archived = true;
        // Archiving the type through an edit removes it from the active types.
        Assert.True(await types.EditBlockType(type));
        Assert.DoesNotContain(await types.GetActiveBlockTypes(), t => t.Id == type.Id);
    }
}
