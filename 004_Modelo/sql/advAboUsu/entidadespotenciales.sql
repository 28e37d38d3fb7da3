-- advAboUsu: the potential clients (icodcli_potencial) linked to each entity (icodcli_entidad), both clientes.icodcli; id is the identity.
CREATE TABLE [dbo].[entidadespotenciales] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli_entidad] int NULL,
    [icodcli_potencial] int NULL,
    CONSTRAINT [PK_entidadespotenciales] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
