-- advAboCom: each operator's mail folder tree (Node, ChildIndex, SubChild).
CREATE TABLE [dbo].[treeview] (
    [id] int NULL,
    [Node] int NULL,
    [ChildIndex] int NULL,
    [SubChild] nvarchar(255) NULL,
    [Caption] nvarchar(255) NULL,
    [iCodOpe] int NULL
)
GO
