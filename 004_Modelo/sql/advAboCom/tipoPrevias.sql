-- advAboCom: the types of previous entries (previas): entry or exit (tipo 0/1) and whether they count in the client's, the opposing party's and the case's balance; esFijo marks the built-in ones; id is the identity.
CREATE TABLE [dbo].[tipoPrevias] (
    [id] int IDENTITY(1,1) NOT NULL,
    [descripcion] nvarchar(100) NULL,
    [tipo] int NULL,
    [saldoCliente] bit NULL,
    [saldoContrario] bit NULL,
    [saldoExpediente] bit NULL,
    [esFijo] bit NULL,
    [impprincipal] bit NULL,
    CONSTRAINT [PK_tipoPrevias] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
