-- advAboUsu: which payment forecast line (idlineprevcobro) or insurer payment (idcobroMutua) pays each tooth chart treatment (idsegodont); id is the identity.
CREATE TABLE [dbo].[TratamientosCobros] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idsegodont] int NULL,
    [idlineprevcobro] int NULL,
    [idcobroMutua] int NULL,
    CONSTRAINT [PK_TratamientosCobros] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
