-- advAboUsu: which client account entry (cuencli) absorbs each case history entry (segexp); id is the identity.
CREATE TABLE [dbo].[segexp_cuencli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp_segexp] int NOT NULL,
    [iyear_segexp] int NOT NULL,
    [linea_segexp] int NOT NULL,
    [dfechaact_segexp] datetime NOT NULL,
    [icodcli_cuencli] int NOT NULL,
    [dfecha_cuencli] datetime NOT NULL,
    [linea_cuencli] int NOT NULL,
    CONSTRAINT [PK_segexp_cuencli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
