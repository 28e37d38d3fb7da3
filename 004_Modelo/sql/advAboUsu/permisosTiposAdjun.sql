-- advAboUsu: the operators (codope) granted each restricted kind of attachment (idTipoAdjun = tiposAdjun.id); a kind with no row here is open to every operator.
CREATE TABLE [dbo].[permisosTiposAdjun] (
    [idTipoAdjun] int NOT NULL,
    [codope] int NOT NULL,
    CONSTRAINT [PK_permisosTiposAdjun] PRIMARY KEY CLUSTERED ([idTipoAdjun] ASC, [codope] ASC)
)
GO
