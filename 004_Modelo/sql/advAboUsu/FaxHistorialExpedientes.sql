-- advAboUsu: the case history actions (segexp: inumexp, iyear, dfechaact, linea) each fax (Fax.id) is filed under; id is the identity.
CREATE TABLE [dbo].[FaxHistorialExpedientes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_fax] int NULL,
    [inumexp_segexp] int NULL,
    [iyear_segexp] int NULL,
    [dfechaact_segexp] datetime NULL,
    [linea_segexp] int NULL,
    CONSTRAINT [PK_FaxHistorialExpedientes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
