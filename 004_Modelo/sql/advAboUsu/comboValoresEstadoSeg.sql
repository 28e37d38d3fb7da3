-- advAboUsu: the states of an action's follow-up combos with their completion percentage, of this company (used when the per-company option is set); id is the identity.
CREATE TABLE [dbo].[comboValoresEstadoSeg] (
    [id] int IDENTITY(1,1) NOT NULL,
    [valor] nvarchar(255) NULL,
    [porcentaje] int NULL,
    CONSTRAINT [PK_comboValoresEstadoSeg] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
