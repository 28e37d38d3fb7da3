-- advAboUsu: the third parties (clientes of type Tercero, icodtercero) linked to an opportunity (icodopor); id is the identity.
CREATE TABLE [dbo].[oporTerceros] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodopor] int NULL,
    [icodtercero] int NULL,
    CONSTRAINT [PK_oporTerceros] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
