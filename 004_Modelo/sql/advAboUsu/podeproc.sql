-- advAboUsu: the court agents (procurad.icodpro) a power of attorney (poderes.inumpoder) is granted to.
CREATE TABLE [dbo].[podeproc] (
    [inumpoder] int NOT NULL,
    [icodpro] int NOT NULL,
    CONSTRAINT [PK_podeproc] PRIMARY KEY CLUSTERED ([inumpoder] ASC, [icodpro] ASC)
)
GO
