-- advAboUsu: the lawyers (abogados.icodabo) a power of attorney (poderes.inumpoder) is granted to.
CREATE TABLE [dbo].[podeabog] (
    [inumpoder] int NOT NULL,
    [icodabo] int NOT NULL,
    CONSTRAINT [PK_podeabog] PRIMARY KEY CLUSTERED ([inumpoder] ASC, [icodabo] ASC)
)
GO
