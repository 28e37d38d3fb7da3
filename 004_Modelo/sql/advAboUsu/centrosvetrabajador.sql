-- advAboUsu: which centres (idcentros) each worker (codtrabajador) may see.
CREATE TABLE [dbo].[centrosvetrabajador] (
    [codtrabajador] int NOT NULL,
    [idcentros] int NOT NULL,
    CONSTRAINT [PK_centrosvetrabajador] PRIMARY KEY CLUSTERED ([codtrabajador] ASC, [idcentros] ASC)
)
GO
