-- advAboUsu: the withholding (IRPF) types, each with its rate; idirpf is the identity.
CREATE TABLE [dbo].[tipoirpf] (
    [idirpf] int IDENTITY(1,1) NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [irpf] float NULL,
    CONSTRAINT [PK_tipoirpf] PRIMARY KEY CLUSTERED ([idirpf] ASC)
)
GO
