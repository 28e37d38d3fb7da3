-- advAboCom: which intranet tree nodes (idDocumento) each client access level (idNivel, an intranetarbol node of tipo 4) opens; id is the identity.
CREATE TABLE [dbo].[intranetarbolNivelesDocs] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idNivel] int NOT NULL,
    [idDocumento] int NOT NULL,
    CONSTRAINT [PK_intranetarbolNivelesDocs] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
