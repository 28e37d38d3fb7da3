-- advAboUsu: the client history actions (segcli: icodcli, dfechaact, linea) each fax (Fax.id) is filed under; id is the identity.
CREATE TABLE [dbo].[FaxHistorial] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_fax] int NULL,
    [icodcli_segcli] int NULL,
    [dfechaact_segcli] datetime NULL,
    [linea_segcli] int NULL,
    CONSTRAINT [PK_FaxHistorial] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
